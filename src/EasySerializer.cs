// Writes an object graph to a file and reads it back with the binary formatter.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public static class EasySerializer
{
    public static void SerializeObjectToFile(object objectToSerialize, string filePath)
    {
        using (FileStream stream = File.Open(filePath, FileMode.Create))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, objectToSerialize);
        }
    }

    public static object DeserializeObjectFromFile(string filePath)
    {
        using (FileStream stream = File.Open(filePath, FileMode.Open))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            return formatter.Deserialize(stream);
        }
    }
}
