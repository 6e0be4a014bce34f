using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new player on a new device: its own data folder and save server, no sign-in or ad
// settings, a new player's GameManager, and what the game prints kept in Output.
public abstract class GameTest : IDisposable
{
    static readonly TextWriter console = Console.Out;
    static readonly FieldInfo[] fields = typeof(GameManager).GetFields();
    static readonly object[] newPlayer = fields.Select(f => f.GetValue(null)).ToArray();
    protected readonly StringWriter Output = new StringWriter();
    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "stickman-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("ES2_SERVER_PATH", Directory.CreateDirectory(Path.Combine(Folder, "server")).FullName);
        foreach (string setting in new[] { "FB_USER_ID", "GOOGLE_PLAY_ID", "UNITY_ADS_RESULT", "HEYZAP_RESULT" })
        {
            Environment.SetEnvironmentVariable(setting, null);
        }
        Console.SetOut(Output);
        Restart("device");
    }

    // The player starts again on the device of that name: GameManager and the player's memory are new.
    protected void Restart(string device)
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Folder, device));
        for (int i = 0; i < fields.Length; i++)
        {
            object value = newPlayer[i] is ICloneable ? ((ICloneable)newPlayer[i]).Clone() : newPlayer[i];
            fields[i].SetValue(null, value is List<GameObject> ? new List<GameObject>() : value);
        }
        SaveGameController.instance = null;
        Host.Reset();
    }

    // The start's scenes, run from LoadingFirst until the menu is up.
    protected static void StartGame()
    {
        GameScenes.Register();
        SceneManager.LoadScene("LoadingFirst");
        Host.Run(3);
    }

    // The start, then that scene loaded with the objects kept from the start.
    protected static void StartGameAndLoad(string scene)
    {
        StartGame();
        SceneManager.LoadScene(scene);
        Host.Frame(1f / 60);
    }

    protected static tk2dTextMesh Text(string name)
    {
        return new GameObject(name).AddComponent<tk2dTextMesh>();
    }

    // A tap on that object's button, then a second of frames.
    protected static void Tap(string objectName, string method)
    {
        GameObject.Find(objectName).SendMessage(method);
        Host.Run(1);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        if (Directory.Exists(Folder))
        {
            Directory.Delete(Folder, true);
        }
    }
}
