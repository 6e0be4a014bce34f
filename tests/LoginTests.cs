using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LoginTests : GameTest
{
    // The tags that SaveSequence uploads and LoadSequence downloads, by GameManager's field names.
    static readonly string[] Synced = { "rate", "Tutorial", "key_stage", "levelPlayer", "totalCoin", "totalGem", "totalHP",
        "totalPoint", "idGun", "idWp", "idSkin", "idPet", "idZodiac", "Exp", "ExpSpecial", "saveDay", "saveYear", "isShowAds",
        "countEnemy", "userName", "levelWeapon", "levelGun", "levelSkin", "levelPet", "progressMission", "receive",
        "progressMissionDaily", "levelTalentWp", "levelTalentGun", "levelTalentDef", "levelZodiac", "bonusStage" };

    static GameObject Dialog
    {
        get { return GameObject.Find("MenuController").GetComponent<MenuController>()._dialogLogin; }
    }

    [Fact]
    public void FacebookPlayerGetsTheSaveThatAnotherDeviceUploaded()
    {
        StartGame();
        GameManager.userID = "3003";
        object[] values = SaveGameTests.SetEach(Synced);
        GameManager.bonusStage = new int[88];
        GameManager.bonusStage[80] = 1;
        GameManager.levelPet = new[] { 4, 5, 6 };
        Tap("SaveGameController", "SaveGameServer");

        Restart("phone");
        Environment.SetEnvironmentVariable("FB_USER_ID", "3003");
        StartGame();
        Tap("DialogLogin", "LoginWithFB");

        Assert.Contains("user exist", Output.ToString());
        Assert.Equal(132, GameManager.bonusStage.Length);
        Assert.Equal(1, GameManager.bonusStage[120]);
        Assert.Equal(new[] { 4, 5, 6, 0 }, GameManager.levelPet);
        values[Array.IndexOf(Synced, "bonusStage")] = GameManager.bonusStage;
        values[Array.IndexOf(Synced, "levelPet")] = GameManager.levelPet;
        SaveGameTests.AssertEach(Synced, values);
        Assert.Equal("3003", GameManager.userID);
        Assert.Equal(1, GameManager.isLogin);
        Assert.Equal(0, GameManager._typeLogin);
        Assert.Null(GameObject.Find("LoadingLogin"));
        Assert.False(Dialog.activeSelf);
    }

    [Fact]
    public void SaveGameServerDoesNotStartAgainWhileItRuns()
    {
        StartGame();
        GameManager.userID = "3003";
        GameManager.rate = 1;
        GameObject.Find("SaveGameController").SendMessage("SaveGameServer");
        Host.Frame(1f / 60);
        GameManager.rate = 2;
        Tap("SaveGameController", "SaveGameServer");

        Restart("phone");
        Environment.SetEnvironmentVariable("FB_USER_ID", "3003");
        StartGame();
        Tap("DialogLogin", "LoginWithFB");

        Assert.Equal(1, GameManager.rate);
    }

    [Fact]
    public void NewFacebookPlayerKeepsTheLocalGameAndDownloadsNothing()
    {
        Environment.SetEnvironmentVariable("FB_USER_ID", "1001");
        StartGame();
        GameManager.totalCoin = 500;

        Tap("DialogLogin", "LoginWithFB");

        Assert.Contains("Login Successful: You have logged in sucessfully!", Output.ToString());
        Assert.Equal(500, GameManager.totalCoin);
        Assert.Equal("1001", GameManager.userID);
        Assert.False(Dialog.activeSelf);
        Assert.False(ES2.Exists("1001"));
    }

    [Fact]
    public void LoginWhileTheServerIsDownFailsAndCanBeTriedAgain()
    {
        string server = Environment.GetEnvironmentVariable("ES2_SERVER_PATH");
        Directory.Delete(server);
        Environment.SetEnvironmentVariable("FB_USER_ID", "3003");
        StartGame();

        Tap("DialogLogin", "LoginWithFB");

        Assert.Contains("Login Failed: Please check your connection and try again!", Output.ToString());
        Assert.DoesNotContain("Login Successful", Output.ToString());
        Assert.Equal(0, GameManager.isLogin);
        Assert.Equal(string.Empty, GameManager.userID);
        Assert.Null(GameObject.Find("LoadingLogin"));
        Assert.True(Dialog.activeSelf);

        Directory.CreateDirectory(server);
        Tap("DialogLogin", "LoginWithFB");
        Assert.Contains("Login Successful", Output.ToString());
        Assert.False(Dialog.activeSelf);
    }

    [Fact]
    public void RefusedFacebookLoginKeepsTheDialog()
    {
        StartGame();

        Tap("DialogLogin", "LoginWithFB");

        Assert.Contains("Login Failed: Please login to sync other devices!", Output.ToString());
        Assert.Equal(0, GameManager.isLogin);
        Assert.True(Dialog.activeSelf);
    }

    [Fact]
    public void GooglePlayLogsInItsPlayerOrSaysItFailed()
    {
        StartGame();
        Tap("DialogLogin", "LoginWithGG");
        Assert.Contains("Login Failed: Please check your connection and try again!", Output.ToString());
        Assert.Equal(0, GameManager.isLogin);
        Assert.True(Dialog.activeSelf);

        Environment.SetEnvironmentVariable("GOOGLE_PLAY_ID", "g-77");
        Tap("DialogLogin", "LoginWithGG");
        Assert.Contains("Login Successful", Output.ToString());
        Assert.Equal("g-77", GameManager.userID);
        Assert.Equal(1, GameManager.isLogin);
        Assert.Equal(1, GameManager._typeLogin);
        Assert.False(Dialog.activeSelf);
    }

    [Fact]
    public void GuestLogsInWithoutAnAccount()
    {
        StartGame();

        Tap("DialogLogin", "LoginWithGuest");

        Assert.Equal(1, GameManager.isLogin);
        Assert.Equal(2, GameManager._typeLogin);
        Assert.False(Dialog.activeSelf);
    }

    [Fact]
    public void GetFilesNameListsTheSavesOnTheServer()
    {
        StartGame();
        foreach (string user in new[] { "11", "22" })
        {
            GameManager.userID = user;
            Tap("SaveGameController", "SaveGameServer");
        }
        string[] names = null;
        LoginSocial login = Dialog.GetComponent<LoginSocial>();

        login.StartCoroutine(login.GetFilesName(files => names = files));
        Host.Frame(1f / 60);

        Assert.Equal(new[] { "11", "22" }, names);
    }
}
