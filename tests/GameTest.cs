using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new player on a new device: its own data folder and save server, no sign-in or ad
// settings, a new player's GameManager, and what the game prints kept in Output.
public abstract class GameTest : IDisposable
{
    static readonly TextWriter console = Console.Out;
    protected readonly StringWriter Output = new StringWriter();
    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "stickman-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("ES2_SERVER_PATH", Path.Combine(Folder, "server"));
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
        typeof(GameManager).TypeInitializer.Invoke(null, null);
        SaveGameController.instance = null;
        Host.Reset();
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
