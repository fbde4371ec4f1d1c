/*
 * Holds compile-time constants grouped into nested classes: scene and dialog names, store links,
 * purchase identifiers and diamond amounts, timing values, font sizes and level scoring. Every
 * member except Level.data is const, so its value is copied into each referencing site at build
 * time, and a change takes effect only after recompiling. GameManager reads chartBoostShowTime and
 * Level.data. PlayerData reads Game.startDiamonds, MaxLives and LiveRefreshSec. Level also
 * supplies the per-level score helpers.
 */
using UnityEngine;

public class GameConsts
{
    public const string Version = "Version 1.0";


    /// <summary>
    /// Seconds that must pass between GameManager.adStartTime and the time passed to
    /// CanShowChartBoostAd before that method returns true.
    /// </summary>
    public const float chartBoostShowTime = 120; // при желании можно изменить [OPTIONAL]

    public const bool PlayGamesDebugLogsEnabled = false; // your can set to true to show debugs for googleplay components, but it also can affect performance

    /// <summary>
    /// Scene identifiers held as plain strings, so nothing checks them at compile time and a
    /// misspelling only shows up when the string is used.
    /// </summary>
    public class Skenes
    {
        public const string MainMenu = "Home";
        public const string Map = "Map";
        public const string Game = "scene1";
        public const string Loader = "Loader";
    }

 
    public const string TWITTER_ADDRESS = "http://twitter.com/ixdano";
    public const string TWEET_LANGUAGE = "en";

    public class Links
    {
        public const string MoreGames = "market://search?q=ixdano";
        public const string RateGame = "market://details?id=com.ixdano.cubency";
        public const string GooglePlay = "https://play.google.com/store/apps/details?id=com.ixdano.makeagame";
        public const string IOS = "https://itunes.apple.com/us/app/make-a-game-clicker/id834420714?ls=1&mt=8";
    }

    public class Ads
    {
        public const string AdMobId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX"; // [OPTIONAL]
    }

    // Admob new
    public const string admob_interstitial = ""; // [OPTIONAL]
    public const string admob_banner = ""; // [OPTIONAL]

    public const string admob_ios_banner = ""; // [OPTIONAL]
    public const string admob_ios_interstitial = ""; // [OPTIONAL]
    public const string admob_wp8_banner = ""; // [OPTIONAL]
    public const string admob_wp8_interstitial = ""; // [OPTIONAL]

    /// <summary>
    /// Same value as chartBoostShowTime but a separate constant, so changing one leaves the other
    /// as it is.
    /// </summary>
    public const float interstitialShowTime = 120;
    public const string ios_rate_addr = "itms-apps://itunes.apple.com/app/id894504725"; // [OPTIONAL]
    public const string ios_apps_addr = "itms-apps://itunes.com/apps/ixdano"; // [OPTIONAL]
    /// <summary>
    /// Three parallel SKU sets (generic, Google, iOS) line up by tier number with the
    /// DIAMONDS_TIER*_COUNT amounts, e.g. tier1 pairs with 20 and tier4 with 250. The Google and
    /// iOS ids are the same strings but separate constants, so each must be edited on its own.
    /// </summary>
    public class Shop
    {
        public const int LiveCost = 11;
        public const int FiveMoreMovesCost = 5;        

        public const string SKU_DIAMONDS_TIER1 = "sku_diamonds_tier1";
        public const string SKU_DIAMONDS_TIER2 = "sku_diamonds_tier2";
        public const string SKU_DIAMONDS_TIER3 = "sku_diamonds_tier3";
        public const string SKU_DIAMONDS_TIER4 = "sku_diamonds_tier4";
        public const string SKU_AD_FREE = "sku_ad_free";


        public const string GOOGLE_SKU_DIAMONDS_TIER1 = "cubency_diamonds_tier1";
        public const string GOOGLE_SKU_DIAMONDS_TIER2 = "cubency_diamonds_tier2";
        public const string GOOGLE_SKU_DIAMONDS_TIER3 = "cubency_diamonds_tier3";
        public const string GOOGLE_SKU_DIAMONDS_TIER4 = "cubency_diamonds_tier4";
        public const string GOOGLE_SKU_AD_FREE = "cubency_ad_free";

        public const string IOS_SKU_DIAMONDS_TIER1 = "cubency_diamonds_tier1";
        public const string IOS_SKU_DIAMONDS_TIER2 = "cubency_diamonds_tier2";
        public const string IOS_SKU_DIAMONDS_TIER3 = "cubency_diamonds_tier3";
        public const string IOS_SKU_DIAMONDS_TIER4 = "cubency_diamonds_tier4";
        public const string IOS_SKU_AD_FREE = "cubency_ad_free";

        public const int DIAMONDS_TIER1_COUNT = 20;
        public const int DIAMONDS_TIER2_COUNT = 54;
        public const int DIAMONDS_TIER3_COUNT = 120;
        public const int DIAMONDS_TIER4_COUNT = 250;

    }
    /// <summary>
    /// FileName holds the same text that GameManager.Load and Save build into their paths, but they
    /// don't read this constant, so changing it alone does not move the save file. With MaxLives 5
    /// and LiveRefreshSec 900, one life returns every 900 seconds and an empty stock refills in
    /// 4500 seconds. startDiamonds seeds each new PlayerData.
    /// </summary>
    public class Game
    {
        public const string FileName = "/objG.data";
        public const int startDiamonds = 12;
        public const int MaxLives = 5;
        public const int LiveRefreshSec = 900;
        public const string FaceBookAppID = "YOUR_FACEBOOK_APP_ID";
    }
    public class Dialogs
    {
        public const string BuyLives = "BuyLivesDlg";
        public const string Settings = "SettingsDlg";
        public const string BuyDiamond = "BuyDiamondsDlg";
        public const string LevelIntro = "LevelIntroDlg";
        public const string LevelComplete = "LevelCompleteDlg";
        public const string LevelFail = "LevelFailDlg";
        public const string NoMoreMoves = "NoMoreMovesDlg";
        public const string QuitLevel = "QuitLevelDlg";
        public const string Credits = "CreditsDlg";
        public const string Menu = "MenuDlg";
        public const string Facebook = "FBDlg";
        public const string Tutorial = "TutorialDlg";
    }
    /// <summary>
    /// The layer values are not contiguous (0, 1, 9, 10, 11), so new entries can take 2 to 8
    /// without renumbering the others.
    /// </summary>
    public class SortingLayers
    {
        public const int Default = 0;
        public const int DialogsTop = 1;
        public const int GameUI = 9;
        public const int DialogsBack = 10;
        public const int DialogInfo = 11;
    }
    public class CreditsDialog
    {
        // --- CREDITS DIALOG CONSTANTS
        public const float TitleFontSize = 60;
        public const float DevelopedFontSize = 40;
        public const float CreditsFontSize = 38;
    }
    public class SettingsMenu
    {
        public const float BaseFontSize = 30;
        public const float SignInFontSize = 26;
        public const float SignOutFontSize = 30;
        public const float AudioFontSize = 30;
        public const float ShareFontSize = 30;
        public const float SettingsFontSize = 30;
    }
    public class Achievements
    {
    }
    public class LeaderBoards
    {
    }

    /// <summary>
    /// data is the only mutable member here. GameManager.Key reads it by a running index, one entry
    /// per character of its fixed texts.
    /// </summary>
    public class Level
    {
        // masked license key placeholder
        public static int[] data = new int[] { };

        /// <summary>
        /// Levels 1 to 5, and any value of 5 or below, score 1. Later levels score baseScore, which
        /// is 10.
        /// </summary>
        public static int GetBaseScore(int lvl)
        {
            if (lvl <= 5)
                return 1;
            return baseScore;
        }

        /// <summary>
        /// Like GetBaseScore, levels up to 5 score 1, and from level 6 on it returns hitScore. For
        /// example, GetHitScore(6) is 30 and GetHitScore(0) is 1.
        /// </summary>
        public static int GetHitScore(int lvl)
        {
            if (lvl <= 5)
                return 1;
            return hitScore;
        }
        /// <summary>
        /// PlayerData.SetLevelScore does not check against this value and accepts any level number.
        /// </summary>
        public const int maxLevelCount = 20;

        public const int baseScore = 10;
        public const int hitScore = 30;

        public const int MaxX = 10;
        public const int MaxY = 10;
        public const int MaxZ = 10;

        public const int ItemsPoolInitCount = 25;
        public const int ItemsIdStart = 100;
    }


}
