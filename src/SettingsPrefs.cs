/*
 * Keeps the audio, music and sound switches plus the sign-in and rate-prompt flags, which are
 * saved inside GamePrefs through custom ISerializable keys. The bool constructor sets all three
 * audio switches to one value and marks the object valid, while the parameterless one leaves them
 * false and invalid. The deserializer reads DontAskRate only from files of version 2 or later and
 * sets it to false for older ones.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;
using PlayGames;
using UnityEngine.SocialPlatforms;

[System.Serializable]
public class SettingsPrefs : ISerializable
{
    private bool _DontAskRate;
    private bool _autoSignIn;

	private const int settingsVersion = 2;

	private int _fileVersion;

	private bool _valid = false;

	private bool _audioOn;
	private bool _musicOn;
	private bool _soundsOn;

    public SettingsPrefs()
    {
        this._autoSignIn = false;
        this._valid = false;
        this._DontAskRate = false;
    }

    public SettingsPrefs(bool audio)
    {
        _audioOn = audio;
        _musicOn = audio;
        _soundsOn = audio;
        _valid = true;
        this._autoSignIn = false;
        this._DontAskRate = false;
    }

    public SettingsPrefs(SerializationInfo info, StreamingContext ctxt)
    {
        try
        {
            this._fileVersion = (int)info.GetValue("sktqa_", typeof(int));
            this._audioOn = (bool)info.GetValue("avskge", typeof(bool));
            this._musicOn = (bool)info.GetValue("avghge", typeof(bool));
            this._soundsOn = (bool)info.GetValue("aswwee", typeof(bool));
            this._autoSignIn = (bool)info.GetValue("a1si8e", typeof(bool));
            // _valid is set before the version-dependent read, so if reading DontAskRate throws,
            // the catch still clears it.
            this._valid = true;

            if (this._fileVersion < 2)
            {
                this._DontAskRate = false;
            }
            else
            {
                this._DontAskRate = (bool)info.GetValue("adai8f", typeof(bool));
            }
        }
        catch
        {
            this._valid = false;
        }
    }

    public bool AudioOn
    {
        get
        {
            return _audioOn;
        }
    }

    public bool MusicOn
    {
        get
        {
            return _musicOn;
        }
    }

    public bool SoundsOn
    {
        get
        {
            return _soundsOn;
        }
    }

    public bool AutoSignIn
    {
        get
        {
            return _autoSignIn;
        }
    }

    public void SetAutoSignIn(bool b)
    {
        this._autoSignIn = b;
    }

    public bool DontAskRate
    {
        get
        {
            return _DontAskRate;
        }
    }

    public void SetDontAskRate(bool v)
    {
        this._DontAskRate = v;
    }

    private void init()
    {
        this._audioOn = true;
        this._musicOn = true;
        this._soundsOn = true;
        this._valid = true;
        this._autoSignIn = false;
        this._DontAskRate = false;
    }

    public bool Valid
    {
        get
        {
            return _valid;
        }
    }

    /// <summary>
    /// Each toggle flips only its own flag. AudioOn, MusicOn and SoundsOn are independent, and none
    /// of these methods writes to disk.
    /// </summary>
    public void ToggleMusic()
    {
        _musicOn = !_musicOn;
    }

    public void ToggleSounds()
    {
        _soundsOn = !_soundsOn;
    }

    public void ToggleAudio()
    {
        _audioOn = !_audioOn;
    }

    public void SetAudio(bool state)
    {
        _audioOn = state;
    }
    /// <summary>
    /// Always writes version 2 and every flag, so saved files include DontAskRate from then on.
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
        info.AddValue("sktqa_", settingsVersion);
        info.AddValue("avskge", _audioOn);
        info.AddValue("avghge", _musicOn);
        info.AddValue("aswwee", _soundsOn);
        info.AddValue("a1si8e", _autoSignIn);
        info.AddValue("adai8f", _DontAskRate);
    }
}
