// Tests of the game's jobs, run through GameManager.Instance on the engine stand-in.
using System;
using System.IO;
using System.Runtime.Serialization;
using UnityEngine;
using Xunit;

// The tests share the GameManager singleton and the stand-in's scene objects.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// This is a class fixture: each fixture gets its own empty temp folder and deletes it with all
/// contents on Dispose. persistentDataPath is static, so the folder stays in force for every test
/// that runs after it is set.
/// </summary>
public class SaveFolder : IDisposable
{
    private string folder;

    public SaveFolder()
    {
        // The "N" format gives 32 hex digits without hyphens, so folders from separate runs do not
        // collide.
        this.folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(this.folder);
        Application.persistentDataPath = this.folder;
    }

    public void Dispose()
    {
        Directory.Delete(this.folder, true);
    }
}

/// <summary>
/// xUnit builds a new instance for each test, so the constructor resets the shared singleton to
/// defaults before every test: 12 diamonds, 5 lives and music on, as the first test asserts.
/// </summary>
public class GameManagerTests : IClassFixture<SaveFolder>
{
    private GameManager game;
    private string saveFile;

    public GameManagerTests(SaveFolder folder)
    {
        this.saveFile = Application.persistentDataPath + "/objG.data";
        this.game = GameManager.Instance;
        this.game.InitializeGamePrefs();
    }

    [Fact]
    public void FirstStartWithoutSaveHoldsDefaults()
    {
        // File.Delete does not throw when the file is absent. A blank GamePrefs then Load with no
        // file must come back with the defaults.
        File.Delete(this.saveFile);
        this.game.gamePrefs = new GamePrefs();
        this.game.Load();

        SettingsPrefs settings = this.game.gamePrefs.Settings;
        Assert.True(this.game.IsAudioOn());
        Assert.True(settings.MusicOn);
        Assert.True(settings.SoundsOn);
        PlayerData player = this.game.gamePrefs.Player;
        int lives;
        Assert.Equal(12, player.Diamonds);
        Assert.Equal("FULL", player.GetLivesStatus(out lives));
        Assert.Equal(5, lives);
        Assert.Equal(0, player.GetMaxLevel());
        Assert.Equal(0, player.GetTotalScore());
    }

    [Fact]
    public void SaveWritesWhatLoadBringsBack()
    {
        File.Delete(this.saveFile);
        this.game.Save(false);
        Assert.True(File.Exists(this.saveFile));

        SettingsPrefs settings = this.game.gamePrefs.Settings;
        settings.ToggleAudio();
        settings.ToggleMusic();
        settings.ToggleSounds();
        settings.SetAutoSignIn(true);
        settings.SetDontAskRate(true);
        PlayerData player = this.game.gamePrefs.Player;
        // 12 + 30 = 42 diamonds and 5 - 1 = 4 lives. The timer is read after DecreaseLives so the
        // reloaded value can be compared exactly.
        player.IncreaseDiamonds(30);
        player.DecreaseLives();
        player.SetAdFree(true);
        player.SetDontRateAgain(true);
        player.tutorialPlayed = true;
        player.SetLevelScore(2, 3, 250);
        player.SetLevelScore(1, 1, 40);
        double timer = player.LiveTimer;
        this.game.Save(true);

        // Swapping in a blank GamePrefs means every value asserted below can only have come from
        // the file.
        this.game.gamePrefs = new GamePrefs();
        this.game.Load();

        Assert.True(this.game.gamePrefs.Valid);
        settings = this.game.gamePrefs.Settings;
        Assert.False(settings.AudioOn);
        Assert.False(settings.MusicOn);
        Assert.False(settings.SoundsOn);
        Assert.True(settings.AutoSignIn);
        Assert.True(settings.DontAskRate);
        player = this.game.gamePrefs.Player;
        Assert.Equal(42, player.Diamonds);
        Assert.Equal(4, player.Lives);
        Assert.Equal(timer, player.LiveTimer);
        Assert.True(player.AdFree);
        Assert.True(player.DontRateAgain());
        Assert.True(player.tutorialPlayed);
        int score;
        int stars;
        Assert.True(player.GetLevelData(2, out score, out stars));
        Assert.Equal(250, score);
        Assert.Equal(3, stars);
        Assert.True(player.GetLevelData(1, out score, out stars));
        Assert.Equal(40, score);
        Assert.Equal(1, stars);
    }

    [Fact]
    public void InitializeGamePrefsPutsDefaultsBackAndWritesThem()
    {
        this.game.gamePrefs.Player.IncreaseDiamonds(50);
        this.game.gamePrefs.Settings.ToggleMusic();
        // The file now holds 62 diamonds with music off. The reload below shows that
        // InitializeGamePrefs overwrote it with the defaults.
        this.game.Save();

        this.game.InitializeGamePrefs();
        Assert.Equal(12, this.game.gamePrefs.Player.Diamonds);
        Assert.True(this.game.gamePrefs.Settings.MusicOn);

        this.game.gamePrefs = new GamePrefs();
        this.game.Load();
        Assert.Equal(12, this.game.gamePrefs.Player.Diamonds);
        Assert.True(this.game.gamePrefs.Settings.MusicOn);
    }

    [Fact]
    public void AdsWaitTheirIntervalAndStopOnceAdFree()
    {
        this.game.adStartTime = 10f;
        Assert.True(this.game.CanShowAds());
        // With adStartTime 10, the asserts fix the interval at 120 s and make it inclusive: 129.5
        // - 10 = 119.5 is refused, while 130 - 10 = 120 is allowed.
        Assert.False(this.game.CanShowChartBoostAd(129.5f));
        Assert.True(this.game.CanShowChartBoostAd(130f));

        this.game.gamePrefs.Player.SetAdFree(true);
        Assert.False(this.game.CanShowAds());
        // Once ad-free, no ad is allowed even long after the interval.
        Assert.False(this.game.CanShowChartBoostAd(1000f));
    }

    [Fact]
    public void ToggleMusicStopsAndPlaysTheGameMusic()
    {
        // The first pair of toggles runs with no active "GameMusic" object, so the flag must flip
        // without one.
        this.game.ToggleMusic();
        Assert.False(this.game.gamePrefs.Settings.MusicOn);
        this.game.ToggleMusic();
        Assert.True(this.game.gamePrefs.Settings.MusicOn);

        GameObject music = new GameObject("GameMusic");
        AudioSource source = music.AddComponent<AudioSource>();
        source.Play();
        this.game.ToggleMusic();
        Assert.False(this.game.gamePrefs.Settings.MusicOn);
        Assert.False(source.isPlaying);
        this.game.ToggleMusic();
        Assert.True(this.game.gamePrefs.Settings.MusicOn);
        Assert.True(source.isPlaying);
        music.SetActive(false);
    }

    [Fact]
    public void SettingsFlagsChange()
    {
        SettingsPrefs settings = this.game.gamePrefs.Settings;
        settings.ToggleAudio();
        Assert.False(this.game.IsAudioOn());
        // SetAudio sets the value instead of flipping it.
        settings.SetAudio(true);
        Assert.True(this.game.IsAudioOn());
        settings.ToggleSounds();
        Assert.False(settings.SoundsOn);
        // Toggling sounds leaves music alone.
        Assert.True(settings.MusicOn);
        settings.SetAutoSignIn(true);
        Assert.True(settings.AutoSignIn);
        settings.SetDontAskRate(true);
        Assert.True(settings.DontAskRate);
    }

    [Fact]
    public void DiamondsNeverGoBelowZero()
    {
        PlayerData player = this.game.gamePrefs.Player;
        player.IncreaseDiamonds(8);
        // 12 + 8 = 20. The next decrease of 100 from 15 must stop at 0 rather than go negative.
        Assert.Equal(20, player.Diamonds);
        player.DecreaseDiamonds(5);
        Assert.Equal(15, player.Diamonds);
        player.DecreaseDiamonds(100);
        Assert.Equal(0, player.Diamonds);
    }

    [Fact]
    public void LivesRefillOneEvery900Seconds()
    {
        PlayerData player = this.game.gamePrefs.Player;
        player.DecreaseLives();
        // This is the same seconds-from-ticks scale that LiveTimer is compared on. LiveTimer was
        // taken just before, so it lies within a few seconds below now.
        double now = TimeSpan.FromTicks(DateTime.Now.Ticks).TotalSeconds;
        Assert.Equal(4, player.Lives);
        Assert.InRange(player.LiveTimer, now - 5, now);
        player.DecreaseLives();
        Assert.Equal(3, player.Lives);
        // This brings 3 back to 4 lives.
        player.IncreaseLives(1);

        // Half a second short of 200 s, so that the time the test takes does not cut a second off.
        player.LiveTimer = now - 199.5;
        int lives;
        // With 4 lives and the timer 199.5 s back, 900 - 199.5 = 700.5 s remain. Whole seconds
        // give 700 = 11 min 40 s.
        Assert.Equal("11:40", player.GetLivesStatus(out lives));
        Assert.Equal(4, lives);

        player.DecreaseLives();
        // Losing a life while a refill is running keeps the running timer rather than restarting
        // it.
        Assert.Equal(now - 199.5, player.LiveTimer);
        player.LiveTimer = now - 2000;
        // 2000 s is more than two 900 s periods, so 3 lives refill to the full 5.
        Assert.Equal("FULL", player.GetLivesStatus(out lives));
        Assert.Equal(5, lives);
    }

    [Fact]
    public void LevelResultsKeepTheBestScoreAndStarsApart()
    {
        PlayerData player = this.game.gamePrefs.Player;
        int score;
        int stars;
        // An unplayed level returns false with both outputs zeroed.
        Assert.False(player.GetLevelData(1, out score, out stars));
        Assert.Equal(0, score);
        Assert.Equal(0, stars);

        player.SetLevelScore(1, 2, 100);
        player.SetLevelScore(1, 3, 50);
        player.SetLevelScore(1, 1, 150);
        Assert.True(player.GetLevelData(1, out score, out stars));
        Assert.Equal(150, score);
        // The best score (150) and best stars (3) come from different calls, so each is kept as
        // its own maximum.
        Assert.Equal(3, stars);

        player.SetLevelScore(2, 1, 20);
        // 150 + 20 = 170, and the highest level with a result is 2.
        Assert.Equal(170, player.GetTotalScore());
        Assert.Equal(2, player.GetMaxLevel());
    }
}

public class SceneAndRulesTests
{
    [Fact]
    public void CreditsDialogShowsTheVersionOnEachActivation()
    {
        GameObject version = new GameObject("Version");
        TextMesh label = version.AddComponent<TextMesh>();
        GameObject dialog = new GameObject(GameConsts.Dialogs.Credits);
        // The dialog is deactivated before CreditsDlg is added so that SetActive(true) is a real
        // activation and runs its OnEnable.
        dialog.SetActive(false);
        dialog.AddComponent<CreditsDlg>().goVersion = version;

        dialog.SetActive(true);
        Assert.Equal("Version 1.0", label.text);
        // Clearing the label and cycling the dialog shows the text is rewritten on every
        // activation, not only the first.
        label.text = string.Empty;
        dialog.SetActive(false);
        dialog.SetActive(true);
        Assert.Equal("Version 1.0", label.text);
    }

    [Fact]
    public void ScoresAreOneUpToLevelFiveThenBaseAndHit()
    {
        // Level 5 is the last level with both scores at 1; from level 6 they are 10 and 30.
        Assert.Equal(1, GameConsts.Level.GetBaseScore(5));
        Assert.Equal(10, GameConsts.Level.GetBaseScore(6));
        Assert.Equal(1, GameConsts.Level.GetHitScore(5));
        Assert.Equal(30, GameConsts.Level.GetHitScore(6));
    }
}

public class SaveFormatTests
{
    private static StreamingContext context = new StreamingContext();

    // What the object writes, with its version key set to an older version.
    private static SerializationInfo WrittenAs(ISerializable saved, string versionKey, int version)
    {
        // The entries are copied into a fresh SerializationInfo rather than edited in place,
        // because AddValue throws on a name that is already present.
        SerializationInfo written = new SerializationInfo(saved.GetType(), new FormatterConverter());
        saved.GetObjectData(written, context);
        SerializationInfo info = new SerializationInfo(saved.GetType(), new FormatterConverter());
        foreach (SerializationEntry entry in written)
        {
            if (entry.Name == versionKey)
                info.AddValue(entry.Name, version);
            else
                info.AddValue(entry.Name, entry.Value, entry.ObjectType);
        }
        return info;
    }

    [Fact]
    public void OlderVersionsLoadWithDefaultsForWhatTheyLack()
    {
        GamePrefs prefs = new GamePrefs();
        prefs.InitializeData();
        // Diamonds are set to 0 before saving, so reading back 12 shows that version 3 takes the
        // default instead of the written value.
        prefs.Player.DecreaseDiamonds(12);
        GamePrefs oldPrefs = new GamePrefs(WrittenAs(prefs, "bxllk1", 3), context);
        Assert.True(oldPrefs.Valid);
        Assert.Equal(12, oldPrefs.Player.Diamonds);

        SettingsPrefs settings = new SettingsPrefs(true);
        settings.SetDontAskRate(true);
        // DontAskRate is written as true, so reading false shows version 1 ignores it.
        SettingsPrefs oldSettings = new SettingsPrefs(WrittenAs(settings, "sktqa_", 1), context);
        Assert.True(oldSettings.Valid);
        Assert.False(oldSettings.DontAskRate);

        PlayerData player = new PlayerData();
        player.tutorialPlayed = true;
        // tutorialPlayed is written as true and read back as false, so version 3 does not carry
        // it.
        PlayerData oldPlayer = new PlayerData(WrittenAs(player, "jklsktqa", 3), context);
        Assert.True(oldPlayer.Valid);
        Assert.False(oldPlayer.tutorialPlayed);
    }

    [Fact]
    public void AMissingKeyLeavesValidFalse()
    {
        SerializationInfo empty = new SerializationInfo(typeof(GamePrefs), new FormatterConverter());
        // On an empty SerializationInfo each constructor returns without throwing and only reports
        // Valid as false.
        Assert.False(new GamePrefs(empty, context).Valid);
        Assert.False(new SettingsPrefs(empty, context).Valid);
        Assert.False(new PlayerData(empty, context).Valid);
    }
}
