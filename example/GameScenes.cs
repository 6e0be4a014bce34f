// The scenes that the start builds, as their Unity scenes hold them: the objects and the public fields they set.
using UnityEngine;

public static class GameScenes
{
    /// <summary>
    /// Maps each scene name that the start loads to the method that builds that scene's objects.
    /// The start calls this before it loads LoadingFirst.
    /// </summary>
    public static void Register()
    {
        Host.Scenes["LoadingFirst"] = LoadingFirstScene;
        Host.Scenes["Menu"] = MenuScene;
    }

    static void LoadingFirstScene()
    {
        new GameObject("SaveGameController").AddComponent<SaveGameController>();

        GameObject audio = new GameObject("AudioController");
        AudioController audioController = audio.AddComponent<AudioController>();
        // AddComponent on an active object runs Awake at once, so AudioController.Awake has
        // already set Instance before these sources are assigned. Both must be set before the
        // first frame, because Update reads music.
        audioController.music = audio.AddComponent<AudioSource>();
        audioController.sound = audio.AddComponent<AudioSource>();

        new GameObject("AdsVideoController").AddComponent<AdsVideoController>();

        LoadingFirst loading = new GameObject("LoadingFirst").AddComponent<LoadingFirst>();
        loading.clipBar = new GameObject("LoadingBar").AddComponent<tk2dClippedSprite>();
        loading.Player = new GameObject("Player").transform;
        loading.Player.position = new Vector3(-4.1f, -2.5f, 0);
    }

    static void MenuScene()
    {
        MenuController menu = new GameObject("MenuController").AddComponent<MenuController>();
        menu.taptostart = new GameObject("TapToStart");
        menu.btnLogin = new GameObject("BtnLogin");

        menu._dialogLogin = new GameObject("DialogLogin");
        // LoginSocial is added while DialogLogin is still active, so its Awake runs here. Hiding
        // the dialog afterwards keeps GameObject.Find from reaching it until it is shown.
        LoginSocial login = menu._dialogLogin.AddComponent<LoginSocial>();
        login._loadingLogin = new GameObject("LoadingLogin");
        login._loadingLogin.SetActive(false);
        menu._dialogLogin.SetActive(false);
    }
}
