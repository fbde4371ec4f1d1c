/*
 * Forms the root object of the save file. Its custom ISerializable code reads and writes a version
 * number, a SettingsPrefs and a PlayerData under fixed keys, and Valid records whether this
 * object's own reads succeeded.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;

[System.Serializable]
public class GamePrefs : ISerializable
{
    private const int gamePrefsVersion = 4;
    private int _fileVersion;

    private bool _valid = false;

    public SettingsPrefs Settings;
    public PlayerData Player;

    public GamePrefs()
    {
        this._valid = false;
    }

    public GamePrefs(SerializationInfo info, StreamingContext ctxt)
    {
        try
        {
            // The keys are fixed strings. Renaming any of them makes existing files fail this read
            // and land in the catch.
            this._fileVersion = (int)info.GetValue("bxllk1", typeof(int));
            this.Settings = (SettingsPrefs)info.GetValue("sxtxnw1", typeof(SettingsPrefs));
            this._valid = true;

            // Files older than version 4 carry no player data, so a fresh PlayerData with default
            // values is used for them.
            if (_fileVersion >= 4)
            {
                this.Player = (PlayerData)info.GetValue("sxtxww2", typeof(PlayerData));
            }
            else
            {
                this.Player = new PlayerData();
            }
        }
        catch
        {
            this._valid = false;
        }
    }

    public bool Valid
    {
        get
        {
            return _valid;
        }
    }

    public void InitializeData()
    {
        this.Settings = new SettingsPrefs(true);
        this.Player = new PlayerData();

        this._valid = true;
    }

    public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
        // Always writes the current version, so a file saved once is read through the version-4
        // path from then on.
        info.AddValue("bxllk1", gamePrefsVersion);
        info.AddValue("sxtxnw1", Settings, typeof(SettingsPrefs));
        info.AddValue("sxtxww2", Player, typeof(PlayerData));
    }
}
