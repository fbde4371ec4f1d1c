// Plays the engine's part for the game's scripts: builds the scene objects they look up and starts them.
using System;
using System.IO;
using UnityEngine;

public class Program
{
    public static void Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- <save folder>");
            return;
        }
        // The folder is created before it becomes persistentDataPath, which the save file path
        // below is built from.
        Directory.CreateDirectory(args[0]);
        Application.persistentDataPath = args[0];

        GameObject music = new GameObject("GameMusic");
        music.AddComponent<AudioSource>().Play();

        GameObject version = new GameObject("Version");
        TextMesh label = version.AddComponent<TextMesh>();
        GameObject credits = new GameObject(GameConsts.Dialogs.Credits);
        credits.SetActive(false);
        credits.AddComponent<CreditsDlg>().goVersion = version;
        credits.SetActive(true);
        Console.WriteLine(label.text);

        string saveFile = Application.persistentDataPath + GameConsts.Game.FileName;
        // This check runs before GameManager.Instance is first used here, so it reports the folder
        // as the program found it.
        Console.WriteLine(File.Exists(saveFile) ? "Loading " + saveFile : "No save yet: defaults");
        GameManager game = GameManager.Instance;
        int lives;
        string livesStatus = game.gamePrefs.Player.GetLivesStatus(out lives);
        Console.WriteLine("Diamonds: " + game.gamePrefs.Player.Diamonds);
        Console.WriteLine("Lives: " + lives + " (" + livesStatus + ")");
        Console.WriteLine("Total score: " + game.gamePrefs.Player.GetTotalScore());
        Console.WriteLine("Music on: " + game.gamePrefs.Settings.MusicOn);
        game.Save();
    }
}
