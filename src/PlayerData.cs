/*
 * Holds the player's progress: per-level best scores, diamonds, lives with a time-based refill,
 * and flags for ads, rating and the tutorial. Diamonds and lives are kept masked in their fields
 * and exposed only through getters and setters that unmask them. Level entries are LevelScore
 * objects keyed by level number. Reading Lives both refills and writes back, and GetLivesStatus
 * relies on the countdown that read leaves behind.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;

[System.Serializable]
public class PlayerData :ISerializable
{
    private const int playerDataVersion = 4;
    private int _fileVersion;

    private bool _valid = false;

    public bool tutorialPlayed;

    /// <summary>
    /// Keyed by level number. GetLevelData checks the key against the entry's own decoded Level.
    /// </summary>
    private Dictionary<int, LevelScore> levelData;

    private bool _adFree;

    private bool _dontRateAgain;
    private int _diamonds;

    private int _maxLevel;
    /// <summary>
    /// Seconds until the next life. Every Lives read recomputes it, and it is not serialized.
    /// </summary>
    private double _livesSecLeft;

    private int _lives;

    /// <summary>
    /// Time in seconds from which refills are measured. Each life granted moves it forward by
    /// LiveRefreshSec.
    /// </summary>
    private double _liveTimer;

    public PlayerData()
    {
        this.init();

        this.SetLives(GameConsts.Game.MaxLives);
        this.SetDontRateAgain(false);
        _liveTimer = Time.realtimeSinceStartup;
        this._valid = false;
    }

    public PlayerData(SerializationInfo info, StreamingContext ctxt)
    {
        try
        {
            this._fileVersion = (int)info.GetValue("jklsktqa", typeof(int));

            this._maxLevel = (int)info.GetValue("qxk1ywg", typeof(int));
            // levelData is still null here, because this constructor does not call init.
            if (this.levelData == null)
            {
                this.levelData = new Dictionary<int, LevelScore>();
            }
            else
            {
                this.levelData.Clear();
            }

            int count = (int)info.GetValue("qxkcnwh", typeof(int));
            // Entries are stored unmasked and re-masked through the setters. The key comes from
            // the decoded level, so a duplicate level number throws in Add and the catch marks the
            // data invalid.
            for (int i = 0; i < count; i++)
            {
                int lvl = (int)info.GetValue("pxkda" + i.ToString(), typeof(int));
                int score = (int)info.GetValue("pxkdb" + i.ToString(), typeof(int));
                int stars = (int)info.GetValue("pxkdc" + i.ToString(), typeof(int));
                LevelScore s = new LevelScore();
                s.SetLevel(lvl);
                s.SetScore(score);
                s.SetStars(stars);
                levelData.Add(s.Level, s);
            }

            this._dontRateAgain = (bool)info.GetValue("qxwf8jg", typeof(bool));
            this._diamonds = (int)info.GetValue("cxyu3ji", typeof(int));
            this._adFree = (bool)info.GetValue("saddaz", typeof(bool));
            // _valid becomes true before lives and timer are read. If either read throws, the
            // catch sets it back to false.
            this._valid = true;
            this._lives = (int)info.GetValue("bdddaz", typeof(int));
            this._liveTimer = (double)info.GetValue("vgddaz", typeof(double));

            // tutorialPlayed exists only from version 4 on, so older files leave it false.
            if (this._fileVersion >= 4)
            {
                this.tutorialPlayed = (bool)info.GetValue("qplf1jg", typeof(bool));
            }
        }
        catch
        {
            this._valid = false;
        }
    }

    private void init()
    {
        this.levelData = new Dictionary<int, LevelScore>();
        this.SetDiamonds(GameConsts.Game.startDiamonds);
        this.SetDontRateAgain(false);
        this._adFree = false;
    }

    public bool AdFree
    {
        get
        {
            return _adFree;
        }
    }

    public void SetAdFree(bool v)
    {
        _adFree = v;
    }

    public bool DontRateAgain()
    {
        return _dontRateAgain;
    }
    public void SetDontRateAgain(bool val)
    {
        this._dontRateAgain = val;
    }

    public int Diamonds
    {
        get
        {
            return (351247 ^ _diamonds) - 25793;
        }
    }

    /// <summary>
    /// Same scheme as LevelScore: (c + 25793) ^ 351247, which the Diamonds getter undoes.
    /// </summary>
    void SetDiamonds(int c)
    {
        _diamonds = c + 25793 ^ 351247;
    }

    /// <summary>
    /// Clamps at zero. For example, 3 diamonds minus 5 stores 0.
    /// </summary>
    public void DecreaseDiamonds(int amount)
    {
        int diamonds = Diamonds;
        diamonds -= amount;

        if (diamonds < 0)
            diamonds = 0;

        SetDiamonds(diamonds);
    }

    /// <summary>
    /// No upper limit is applied.
    /// </summary>
    public void IncreaseDiamonds(int amount)
    {
        int diamonds = Diamonds;
        diamonds += amount;
        SetDiamonds(diamonds);
    }

    /// <summary>
    /// Returns false with zero outputs when the level has no entry, or when the entry's decoded
    /// Level disagrees with its key. The mismatch case is also logged.
    /// </summary>
    public bool GetLevelData(int lvl, out int score, out int stars)
    {
        if (levelData.ContainsKey(lvl))
        {
            int actualLevel = levelData[lvl].Level;
            if (lvl == actualLevel)
            {
                score = levelData[lvl].Score;
                stars = levelData[lvl].Stars;
                return true;
            }
            else
                Debug.LogError("LevelData error");
        }
        score = 0;
        stars = 0;
        return false;
    }

    /// <summary>
    /// Keeps the best score and the best stars independently: with 100 and 3 stars stored, a call
    /// with score 150 and 2 stars leaves 150 and 3. The level number is rewritten on each call.
    /// </summary>
    public void SetLevelScore(int lvl, int stars, int score)
    {
        if (levelData.ContainsKey(lvl))
        {
            if (score > levelData[lvl].Score)
                levelData[lvl].SetScore(score);

            if (stars > levelData[lvl].Stars)
                levelData[lvl].SetStars(stars);

            levelData[lvl].SetLevel(lvl);
        }
        else
        {
            LevelScore s = new LevelScore();
            s.SetLevel(lvl);
            s.SetScore(score);
            s.SetStars(stars);
            levelData.Add(lvl, s);
        }
    }

    /// <summary>
    /// Sums the best score of every stored level. An empty dictionary gives 0.
    /// </summary>
    public int GetTotalScore()
    {
        int res = 0;
        foreach (var lvl in levelData)
        {
            res += lvl.Value.Score;
        }
        return res;
    }

    /// <summary>
    /// Returns the highest level key, or 0 when empty. It logs when that key exceeds the entry
    /// count, which means some lower level has no entry, e.g. keys 1, 2 and 5.
    /// </summary>
    public int GetMaxLevel()
    {
        int res = 0;
        foreach (var lvl in levelData)
        {
            if (lvl.Key > res)
                res = lvl.Key;
        }
        if (res > levelData.Count)
            Debug.LogError("GetMaxLevel maxLevel: " + res + ", count: " + levelData.Count);
        return res;
    }

    /// <summary>
    /// Reading this property also applies refills and stores the new count. For example, with 3
    /// lives and 2000 seconds since _liveTimer: 900 - 2000 = -1100, which grants +1 and leaves
    /// -200, then +1 more and leaves 700. The result is 5 lives, shown as "FULL" with no countdown.
    /// </summary>
    public int Lives
    {
        get
        {
            int res = (41247 ^ _lives) - 8793;
            // Counts outside 0 to MaxLives - 1 are reported as MaxLives and not rewritten. Only
            // counts below the maximum run the refill.
            if(res >= 0 && res < GameConsts.Game.MaxLives)
            {
                // Seconds on the DateTime tick scale, the same scale DecreaseLives stores in
                // _liveTimer.
                double tNow = TimeSpan.FromTicks(System.DateTime.Now.Ticks).TotalSeconds;
                _livesSecLeft = (GameConsts.Game.LiveRefreshSec - (tNow - _liveTimer));
                while (_livesSecLeft < 0 && res < GameConsts.Game.MaxLives)
                {
                    res++;
                    _livesSecLeft += GameConsts.Game.LiveRefreshSec;
                    _liveTimer += GameConsts.Game.LiveRefreshSec;
                }
                // Writes the refilled count back, so lives granted here are kept even if the
                // caller ignores the result.
                SetLives(res);
            }
            else
            {
                res = GameConsts.Game.MaxLives;
            }
            return res;
        }
    }

    void SetLives(int c)
    {
        _lives = c + 8793 ^ 41247;
    }

    /// <summary>
    /// Reading Lives first applies any pending refills. Dropping from full starts a new refill
    /// window from now. Otherwise the running window continues, e.g. 3 lives become 2 with the
    /// countdown untouched.
    /// </summary>
    public void DecreaseLives()
    {
        int live = Lives;
        if (live >= GameConsts.Game.MaxLives)
        {
            live = GameConsts.Game.MaxLives - 1;
            _liveTimer = TimeSpan.FromTicks(System.DateTime.Now.Ticks).TotalSeconds;
        }
        else
        {
            live--;
        }
        if (live < 0)
            live = 0;
        SetLives(live);
    }
    /// <summary>
    /// Adds on top of the refilled count with no cap. A total above MaxLives reads back as
    /// MaxLives.
    /// </summary>
    public void IncreaseLives(int amount)
    {
        int lives = Lives;
        lives += amount;
        SetLives(lives);
    }

    public double LiveTimer
    {
        get
        {
            return _liveTimer;
        }
        set
        {
            _liveTimer = value;
        }
    }

    /// <summary>
    /// livecount is read first because that Lives read updates _livesSecLeft. For example, 700
    /// seconds left formats as 11:40.
    /// </summary>
    public string GetLivesStatus(out int livecount)
    {
        livecount = Lives;
        if (livecount < GameConsts.Game.MaxLives)
        {
            TimeSpan t = TimeSpan.FromSeconds(_livesSecLeft);
            return string.Format("{0:00}:{1:00}", t.Minutes, t.Seconds);
        }
        return "FULL";
    }

    public bool Valid
    {
        get
        {
            return _valid;
        }
    }
    /// <summary>
    /// Writes the current version and each level entry under an index-numbered key. The index is
    /// the enumeration position, not the level number. Diamonds and lives are written masked, while
    /// level values are written unmasked.
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
        info.AddValue("jklsktqa", playerDataVersion);
        info.AddValue("qxk1ywg", _maxLevel);
        info.AddValue("qxkcnwh", levelData.Count);
        int counter = 0;
        foreach (var lvl in levelData)
        {
            LevelScore lvlData = lvl.Value;
            info.AddValue("pxkda" + counter.ToString(), lvlData.Level, typeof(int));
            info.AddValue("pxkdb" + counter.ToString(), lvlData.Score, typeof(int));
            info.AddValue("pxkdc" + counter.ToString(), lvlData.Stars, typeof(int));
            counter++;
        }

        info.AddValue("qxwf8jg", this._dontRateAgain);
        info.AddValue("cxyu3ji", this._diamonds);
        info.AddValue("saddaz", this._adFree);
        info.AddValue("bdddaz", this._lives);
        // _livesSecLeft is not written, because the next Lives read recomputes it.
        info.AddValue("vgddaz", this._liveTimer, typeof(double));
        info.AddValue("qplf1jg", this.tutorialPlayed);
    }
}
