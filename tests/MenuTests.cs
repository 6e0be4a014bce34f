using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    static MenuController Menu
    {
        get { return GameObject.Find("MenuController").GetComponent<MenuController>(); }
    }

    [Theory]
    [InlineData(0, "", true, null)]
    [InlineData(1, "", false, true)]
    [InlineData(1, "1001", false, false)]
    public void MenuShowsTheLoginDialogOrButtonByTheSavedLogin(int isLogin, string userID, bool dialog, bool? button)
    {
        GameManager.isLogin = isLogin;
        GameManager.userID = userID;
        SaveGameController.SaveAllGame();

        StartGame();

        Assert.Equal(dialog, Menu._dialogLogin.activeSelf);
        if (button != null)
        {
            Assert.Equal(button, Menu.btnLogin.activeSelf);
        }
    }

    [Fact]
    public void LoginButtonOpensTheDialogAndPlayLoadsTheShopWithTheButtonSound()
    {
        GameManager.isLogin = 1;
        SaveGameController.SaveAllGame();
        StartGame();

        Tap("MenuController", "ClickLoginOpen");
        Assert.True(Menu._dialogLogin.activeSelf);

        Tap("MenuController", "OnclickPlay");
        Assert.True(AudioController.Instance.sound.isPlaying);
        Assert.Equal("LoadingShop", SceneManager.GetActiveScene().name);
    }
}
