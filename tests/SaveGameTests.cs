using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SaveGameTests : GameTest
{
    // The values that SaveAllGame keeps, by GameManager's field names.
    static readonly string[] Saved = { "rate", "Tutorial", "key_sound", "key_music", "key_stage", "levelPlayer", "totalCoin",
        "totalGem", "totalHP", "totalPoint", "idGun", "idWp", "idSkin", "idPet", "idZodiac", "Exp", "ExpSpecial", "saveDay",
        "saveYear", "isShowAds", "countEnemy", "userID", "_typeLogin", "isLogin", "userName", "levelWeapon", "levelGun",
        "levelSkin", "levelPet", "progressMission", "receive", "progressMissionDaily", "receiveDaily", "levelTalentWp",
        "levelTalentGun", "levelTalentDef", "levelZodiac", "bonusStage", "packUnlock", "_languageSave" };

    // Gives each of those fields a value of its own: numbers from 2 on, names, arrays of their length (3 if empty).
    internal static object[] SetEach(string[] fields)
    {
        object[] values = new object[fields.Length];
        for (int i = 0; i < fields.Length; i++)
        {
            var field = typeof(GameManager).GetField(fields[i]);
            object value = field.GetValue(null);
            if (value is string)
            {
                values[i] = "name" + i;
            }
            else if (value is int[])
            {
                values[i] = Enumerable.Repeat(i, ((int[])value).Length == 0 ? 3 : ((int[])value).Length).ToArray();
            }
            else
            {
                values[i] = i + 2;
            }
            field.SetValue(null, values[i]);
        }
        return values;
    }

    internal static void AssertEach(string[] fields, object[] values)
    {
        for (int i = 0; i < fields.Length; i++)
        {
            Assert.Equal(values[i], typeof(GameManager).GetField(fields[i]).GetValue(null));
        }
    }

    [Fact]
    public void NewPlayerGetsTheDefaultsWrittenToPrefs()
    {
        new GameObject("SaveGameController").AddComponent<SaveGameController>();
        Restart("device");

        Assert.Equal(1, PlayerPrefs.GetInt("levelPlayer", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("key_music", 0));
        Assert.Equal(new int[10], PlayerPrefsX.GetIntArray("levelWeapon"));
        Assert.Equal(143, PlayerPrefsX.GetIntArray("bonusStage").Length);
        Assert.Equal("", PlayerPrefs.GetString("userID", null));
    }

    [Fact]
    public void SavedGameComesBackAfterARestart()
    {
        object[] values = SetEach(Saved);
        SaveGameController.SaveAllGame();
        Restart("device");

        new GameObject("SaveGameController").AddComponent<SaveGameController>();

        AssertEach(Saved, values);
    }

    [Theory]
    [InlineData(66, 60)]
    [InlineData(88, 80)]
    [InlineData(110, 100)]
    [InlineData(121, 110)]
    public void OldBonusStagesGrowAndKeepTheirFirstBoss(int length, int firstBoss)
    {
        int[] old = new int[length];
        old[0] = old[firstBoss] = 1;
        PlayerPrefsX.SetIntArray("bonusStage", old);

        SaveGameController.LoadGame();

        Assert.Equal(132, GameManager.bonusStage.Length);
        Assert.Equal(new[] { 0, 120 }, Enumerable.Range(0, 132).Where(i => GameManager.bonusStage[i] == 1));
    }

    [Fact]
    public void OldItemLevelsGrowToTheCurrentItems()
    {
        PlayerPrefsX.SetIntArray("levelWeapon", new[] { 1, 2, 3, 4, 5, 6 });
        PlayerPrefsX.SetIntArray("levelGun", new[] { 1, 2, 3, 4, 5, 6 });
        PlayerPrefsX.SetIntArray("levelSkin", new[] { 1, 2, 3, 4, 5, 6, 7, 8 });
        PlayerPrefsX.SetIntArray("levelPet", new[] { 1, 2, 3 });

        SaveGameController.LoadGame();

        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 0, 0, 0, 0 }, GameManager.levelWeapon);
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 0, 0, 0 }, GameManager.levelGun);
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 0, 0, 0, 0, 0 }, GameManager.levelSkin);
        Assert.Equal(new[] { 1, 2, 3, 0 }, GameManager.levelPet);
    }

    [Fact]
    public void LanguageIsTheSystemsUntilOneIsSavedAndANegativeTotalPointBecomesTheLevel()
    {
        SaveGameController.LoadGame();
        Assert.Equal(Application.systemLanguage.ToString(), LocalizationManager.CurrentLanguage);

        PlayerPrefs.SetString("languageSave", "Vietnamese");
        PlayerPrefs.SetInt("levelPlayer", 12);
        PlayerPrefs.SetInt("totalPoint", -3);
        SaveGameController.LoadGame();
        Assert.Equal("Vietnamese", LocalizationManager.CurrentLanguage);
        Assert.Equal(12, GameManager.totalPoint);
    }

    [Theory]
    [InlineData("LoadingFirst", 5, false)]
    [InlineData("Menu", 5, false)]
    [InlineData("LoadingShop", 1, false)]
    [InlineData("LoadingShop", 5, true)]
    public void PauseAndQuitSaveOnlyPastTheMenusAndTheFirstLevel(string scene, int level, bool saves)
    {
        new GameObject("SaveGameController").AddComponent<SaveGameController>();
        SceneManager.LoadScene(scene);
        Host.Frame(1f / 60);
        GameManager.levelPlayer = level;

        GameManager.totalCoin = 700;
        Host.Pause(true);
        Assert.Equal(saves ? 700 : 0, PlayerPrefs.GetInt("totalCoin", -1));

        GameManager.totalCoin = 800;
        Host.Quit();
        Assert.Equal(saves ? 800 : 0, PlayerPrefs.GetInt("totalCoin", -1));
    }
}
