/*
 * Drives the first loading scene for three seconds: after one it is still loading with its bar
 * between 0.2 and 0.8, and by three it has switched to Menu with the bar at 0.999, its player
 * moved to x 4.05 and the login dialog shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void LoadingFirstFillsItsBarMovesItsPlayerAndOpensTheMenuWithTheLoginDialog()
    {
        GameScenes.Register();
        SceneManager.LoadScene("LoadingFirst");
        Host.Frame(1f / 60);
        tk2dClippedSprite bar = GameObject.Find("LoadingBar").GetComponent<tk2dClippedSprite>();
        Transform player = GameObject.Find("Player").transform;

        Host.Run(1);
        Assert.Equal("LoadingFirst", SceneManager.GetActiveScene().name);
        Assert.InRange(bar.ClipRect.x, 0.2f, 0.8f);

        Host.Run(2);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(0.999f, bar.ClipRect.x, 3);
        Assert.Equal(4.05f, player.position.x, 2);
        Assert.True(GameObject.Find("DialogLogin").activeSelf);
    }
}
