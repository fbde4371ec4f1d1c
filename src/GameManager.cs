/*
 * Keeps one shared GameManager built by a static field initializer. Its constructor stamps the ad
 * timer and either loads GamePrefs from the save file or fills in defaults. Callers reach state
 * through Instance and gamePrefs, change it through the prefs objects, and persist it with Save,
 * which serializes the whole GamePrefs graph to the file Load reads. Ad checks combine the
 * player's ad-free flag with elapsed time. Key rebuilds a string from GameConsts.Level.data and
 * three fixed texts.
 */
using System;

using UnityEngine;
using System.IO;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using PlayGames;

public class GameManager
{
    public string skeneName = string.Empty;
    public int selectedLevel = 6;
    public float adStartTime;
    /// <summary>
    /// Created during type initialization, so the constructor and its Load have run before Instance
    /// first returns.
    /// </summary>
    private static GameManager sInstance = new GameManager();
    private bool mAuthenticating;
    public GamePrefs gamePrefs;
    public bool loaderLoaded;
    public int rateGameShown;

    private GameManager()
    {
        // Time.time at construction is the baseline that CanShowChartBoostAd measures elapsed
        // seconds from.
        this.adStartTime = Time.time;
        // A fresh GamePrefs must exist before Load, because when no file is found Load fills this
        // object in place.
        this.gamePrefs = new GamePrefs();
        this.Load();
    }

    public static GameManager Instance
    {
        get
        {
            return sInstance;
        }
    }
    /// <summary>
    /// Tests the time.
    /// </summary>
    public bool CanShowChartBoostAd(float currentTime)
    {
        // Ad-free players never pass. Otherwise at least chartBoostShowTime seconds must separate
        // adStartTime from currentTime: with adStartTime 30, currentTime 149 gives 119 and false,
        // while 150 gives 120 and true.
        if (CanShowAds())
        {
            if (currentTime - this.adStartTime >= GameConsts.chartBoostShowTime)
            {
                return true;
            }
            else
                return false;
        }
        return false;
    }

    /// <summary>
    /// Adds Level.data[counter] to each character of three fixed texts in turn and casts each sum
    /// to a char, with counter running on across all three loops. The first two texts are consumed
    /// whole, and only the third loop stops early, once counter reaches data.Length.
    /// </summary>
    public string Key()
    {
        string text = string.Empty;
        
        int counter = 0;
        for (int i = 0; i < "The purpose of the Design is to descripe the content of the game and present a plan for the implementation. You create design document including high concept, genre, story features, rules, flowcharts, schedule, etc...".Length; i++)
        {
            int q = (GameConsts.Level.data[counter] +
                    "The purpose of the Design is to descripe the content of the game and present a plan for the implementation. You create design document including high concept, genre, story features, rules, flowcharts, schedule, etc..."[i]);
            text += (char)q;
            counter++;
        }

        for (int i = 0; i < "In the implementation phase the game is actually created. Here you start programming code, make graphics, levels, audio, etc...".Length; i++)
        {
            int q = (GameConsts.Level.data[counter] +
                    "In the implementation phase the game is actually created. Here you start programming code, make graphics, levels, audio, etc..."[i]);
            text += (char)q;
            counter++;
        }

        for (int i = 0; i < "Quality is important. In the testing phase you find and fix all bugs.".Length; i++)
        {
            int q = (GameConsts.Level.data[counter] +
                    "Quality is important. In the testing phase you find and fix all bugs."[i]);
            text += (char)q;
            counter++;

            if (counter >= GameConsts.Level.data.Length)
                break;
        }

        return text;
    }

    /// <summary>
    /// Calls the ad SDK's permanent switch only. It does not set Player.AdFree, which is the flag
    /// CanShowAds checks.
    /// </summary>
    public void DisableAds()
    {
        IxdanoSDK.AdManager.PermanentlyDisableAds();
    }

    public bool CanShowAds()
    {
        if (this.gamePrefs.Player.AdFree)
            return false;
        return true;
    }

    public void Load()
    {
        // Load, Save and Save(bool) each build this same path, so the file name has to stay
        // identical in all three.
        String filePath = Application.persistentDataPath + "/objG.data";

        FileInfo fi = new FileInfo(filePath);

        // With no save present, the GamePrefs made by the constructor is filled with defaults.
        // Nothing is written until Save is called.
        if (fi == null || !fi.Exists)
        {
            gamePrefs.InitializeData();
            return;
        }
        // Replaces the whole prefs object with the deserialized one. GamePrefs.Valid tells whether
        // its own fields were read.
        gamePrefs = (GamePrefs)EasySerializer.DeserializeObjectFromFile(filePath);
    }

    public void Save(bool saveSocial)
    {
        // Both branches write the same file. The flag only chooses between calling Save() and
        // repeating the same two steps inline.
        if (saveSocial)
        {
            Save();

        }
        else
        {
            String filePath = Application.persistentDataPath + "/objG.data";
            EasySerializer.SerializeObjectToFile(gamePrefs, filePath);
        }

    }

    public void Save()
    {
        String filePath = Application.persistentDataPath + "/objG.data";

        EasySerializer.SerializeObjectToFile(gamePrefs, filePath);
    }

    /// <summary>
    /// Replaces the prefs with defaults and writes them at once, overwriting any previous save.
    /// </summary>
    public void InitializeGamePrefs()
    {
        Instance.gamePrefs = new GamePrefs();
        Instance.gamePrefs.InitializeData();
        Instance.Save();
    }

    public bool IsAudioOn()
    {
        return (Instance.gamePrefs.Settings.AudioOn);
    }

    public bool Authenticating
    {
        get
        {
            return mAuthenticating;
        }
    }



    /// <summary>
    /// Flips the stored flag first, then matches the audio of the GameMusic object to it. The
    /// change stays in memory until Save is called.
    /// </summary>
    public void ToggleMusic()
    {
        gamePrefs.Settings.ToggleMusic();
        if (!gamePrefs.Settings.MusicOn)
        {
            GameObject musicGO = GameObject.Find("GameMusic");
            if (musicGO != null && musicGO.audio.isPlaying)
                musicGO.audio.Stop();
        }
        else
        {
            GameObject musicGO = GameObject.Find("GameMusic");
            if (musicGO != null && !musicGO.audio.isPlaying)
                musicGO.audio.Play();
        }
    }

    /// <summary>
    /// Walks sk in step with the same three texts Key uses and logs sk[index] minus each text
    /// character as comma-separated numbers, with a line break after every 40. Placing those
    /// numbers in Level.data makes Key add the same characters back and return sk.
    /// </summary>
    private void CreateStringMask()
    {
        string sk = "YOUR_LICENSE_PUBLIC_KEY";
        int index = 0;
        string res = string.Empty;
        for (int i = 0; i < "The purpose of the Design is to descripe the content of the game and present a plan for the implementation. You create design document including high concept, genre, story features, rules, flowcharts, schedule, etc...".Length; i++)
        {
            int q = sk[index] -
                    "The purpose of the Design is to descripe the content of the game and present a plan for the implementation. You create design document including high concept, genre, story features, rules, flowcharts, schedule, etc..."[i];
            res = res + q.ToString() + ",";
            index++;
            if (i != 0 && i % 40 == 39)
                res = res + "\n";
        }
        Debug.Log(res);
        res = string.Empty;
        for (int i = 0; i < "In the implementation phase the game is actually created. Here you start programming code, make graphics, levels, audio, etc...".Length; i++)
        {
            int q = sk[index] -
                    "In the implementation phase the game is actually created. Here you start programming code, make graphics, levels, audio, etc..."[i];
            res = res + q.ToString() + ",";
            index++;
            if (i != 0 && i % 40 == 39)
                res = res + "\n";
        }
        Debug.Log(res);
        res = string.Empty;
        for (int i = 0; i < "Quality is important. In the testing phase you find and fix all bugs.".Length; i++)
        {
            int q = sk[index] -
                    "Quality is important. In the testing phase you find and fix all bugs."[i];
            res = res + q.ToString() + ",";
            index++;
            if (index >= sk.Length)
                break;
            if (i != 0 && i % 40 == 39)
                res = res + "\n";
        }
        Debug.Log(res);

    }

}
