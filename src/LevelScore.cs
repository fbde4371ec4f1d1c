/*
 * Stores one level's number, stars and score in masked form. Each setter adds an offset and then
 * XORs with a constant, and each getter XORs back and subtracts the offset. GetObjectData writes
 * the masked fields as they are, so the file holds only masked values.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;

[System.Serializable]
public class LevelScore :ISerializable
{
    private const int version = 1;
    private int _fileVersion;
    int _level;
    int _stars;
    int _score;
    public LevelScore()
    {        
        this.SetStars(0);
        this.SetScore(0);
        this.SetLevel(0);
    }

    public LevelScore(SerializationInfo info, StreamingContext ctxt)
    {
        try
        {
            this._fileVersion = (int)info.GetValue("jklsktqa", typeof(int));
            this._level = (int)info.GetValue("qxkeywz", typeof(int));
            this._stars = (int)info.GetValue("qxk1ywg", typeof(int));
            this._score = (int)info.GetValue("qxkhywg", typeof(int));

            if (_fileVersion < 1)
            {
            }
        }
        catch
        {
        }
    }

    public int Level
    {
        get
        {
            return (2139 ^ _level) - 2793;
        }
    }

    public void SetLevel(int value)
    {
        // Because + binds tighter than ^, this computes (value + 2793) ^ 2139. SetLevel(0) stores
        // 690, and the Level getter turns 690 back into 0.
        _level = value + 2793 ^ 2139;
    }

    public int Stars
    {
        get
        {
            // Same scheme as Level with other constants, so Stars and SetStars must keep the same
            // pair of numbers.
            return (27137 ^ _stars) - 52791;
        }
    }

    public void SetStars(int value)
    {
        _stars = value + 52791 ^ 27137;
    }

    public int Score
    {
        get
        {
            return (381235 ^ _score) - 21795;
        }
    }

    public void SetScore(int value)
    {
        _score = value + 21795 ^ 381235;
    }
    public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
        info.AddValue("jklsktqa", version);
        info.AddValue("qxkeywz", _level);
        info.AddValue("qxk1ywg", _stars);
        info.AddValue("qxkhywg", _score);
    }
}
