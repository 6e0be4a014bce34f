/*
 * Holds the game's state in static fields that the controllers read and write directly: settings,
 * currencies, equipped ids, item levels, mission progress and the stage being played.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager
{
    // A new player's values; SaveGameController.LoadGame replaces them with the saved ones.
    public static int rate;
    public static int Tutorial;
    /// <summary>
    /// SelectMapController.Start sets this to 0, and an enemy's death moves it from 4 to 5 while
    /// Tutorial is 0.
    /// </summary>
    public static int TutorialNoSave;
    /// <summary>
    /// Only 1 lets AudioController play the button sound; any other value silences it.
    /// </summary>
    public static int key_sound = 1;
    /// <summary>
    /// 0 mutes the music on the next AudioController.Update, and any other value unmutes it.
    /// </summary>
    public static int key_music = 1;
    public static int key_stage;
    public static int levelPlayer = 1;
    public static int totalCoin;
    public static int totalGem;
    public static int totalHP;
    public static int totalPoint;
    public static int idGun;
    public static int idWp;
    public static int idSkin;
    public static int idPet;
    public static int idZodiac;
    public static int Exp;
    public static int ExpSpecial;
    public static int saveDay;
    public static int saveYear;
    public static int isShowAds;
    public static int countEnemy;
    public static string userID = string.Empty;
    public static int _typeLogin;
    public static int isLogin;
    public static string userName = string.Empty;
    public static string _languageSave = string.Empty;

    /// <summary>
    /// Levels indexed by DialogUpgradeController.idItem: ids 0 to 9 for weapons and 0 to 8 for
    /// guns. A larger id throws IndexOutOfRangeException.
    /// </summary>
    public static int[] levelWeapon = new int[10];
    public static int[] levelGun = new int[9];
    public static int[] levelSkin = new int[13];
    public static int[] levelPet = new int[4];
    public static int[] progressMission = new int[8];
    public static int[] receive = new int[8];
    public static int[] progressMissionDaily = new int[5];
    public static int[] receiveDaily = new int[5];
    /// <summary>
    /// This table, the two below it, levelZodiac and packUnlock start with length 0, so any index
    /// into them throws until a longer array is assigned.
    /// </summary>
    public static int[] levelTalentWp = new int[0];
    public static int[] levelTalentGun = new int[0];
    public static int[] levelTalentDef = new int[0];
    public static int[] levelZodiac = new int[0];
    public static int[] bonusStage = new int[143];
    public static int[] packUnlock = new int[0];

    // The stage being played and what it brings.
    public static int stage;
    /// <summary>
    /// When true, the pause button leaves Time.timeScale unchanged, so play goes on behind the
    /// pause dialog.
    /// </summary>
    public static bool isArena;
    public static bool isMSGamePlay;
    public static int coinDrop;
    public static int gemDrop;
    public static int BonusGift;
    /// <summary>
    /// Enemies add themselves in Start and remove themselves when their hp drops to 0 or below. The
    /// attack button scans this list for targets in range.
    /// </summary>
    public static List<GameObject> AllEnemy = new List<GameObject>();
}
