/*
 * Checks the end-of-stage screens and the pause dialog by building each controller on a bare
 * GameObject, wiring its text meshes and buttons, and running one frame so the controller can fill
 * them in. Each test then reads the shown texts, the buttons' active flags, GameManager fields and
 * PlayerPrefs, or taps a handler and checks which scene loaded and which stage was kept. The
 * constructor loads GamePlay and fixes the drops at 120 coins and 3 gems, which every screen shows
 * as "(+120)" and "(+3)". Tutorial and arena flags are set before a screen helper is called.
 */
using Spine;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScreenTests : GameTest
{
    public ScreenTests()
    {
        StartGameAndLoad("GamePlay");
        GameManager.coinDrop = 120;
        GameManager.gemDrop = 3;
    }

    // The win screen as the gameplay instantiates it at a stage's end, after its first frame.
    static SystemWinController Win(int stage, int gemPVP = 0)
    {
        SystemWinController win = new GameObject("SystemWin").AddComponent<SystemWinController>();
        win.crrStage = stage;
        win.coinPVP = 700;
        win.gemPVP = gemPVP;
        win.countKillE = 17;
        win.textMeshStage = Text("Stage");
        win.textMeshCoin = Text("Coin");
        win.textMeshCoinDrop = Text("CoinDrop");
        win.textMeshGem = Text("Gem");
        win.textMeshGemDrop = Text("GemDrop");
        win.textMeshKill = Text("Kill");
        win.btnNext = new GameObject("BtnNext");
        win.btnReplay = new GameObject("BtnReplay");
        // One frame has to pass before any assert, so that the controller has filled the texts and
        // set the buttons from the fields above.
        Host.Frame(1f / 60);
        return win;
    }

    static SystemLoseController Lose(int stage)
    {
        SystemLoseController lose = new GameObject("SystemLose").AddComponent<SystemLoseController>();
        lose.crrStage = stage;
        lose.countKillE = 17;
        lose.textMeshStage = Text("Stage");
        lose.textMeshCoin = Text("Coin");
        lose.textMeshCoinDrop = Text("CoinDrop");
        lose.textMeshGem = Text("Gem");
        lose.textMeshGemdrop = Text("GemDrop");
        lose.textMeshKill = Text("Kill");
        lose.btnReplay = new GameObject("BtnReplay");
        Host.Frame(1f / 60);
        return lose;
    }

    [Theory]
    [InlineData(0, 0, "Stage 1 Complete", 2000, 15)]
    [InlineData(9, 0, "Stage 10 Complete", 5000, 45)]
    [InlineData(25, 0, "Stage 26 Complete", 10000, 35)]
    [InlineData(9, 1, "Stage 10 Complete", 1250, 7)]
    [InlineData(25, 1, "Stage 26 Complete", 2500, 6)]
    [InlineData(130, 0, "Boss 1 Complete", 12000, 40)]
    [InlineData(131, 1, "Boss 2 Complete", 6000, 6)]
    public void WinScreenGivesTheStagesBonusAndSavesIt(int stage, int cleared, string title, int coins, int gems)
    {
        // A bonusStage entry of 0 means the bonus is still owed: stage 9 pays 5000 coins and 45
        // gems, but only 1250 and 7 once the entry is 1. Either way the screen leaves it at 1.
        GameManager.bonusStage[stage] = cleared;
        // Starting from 100 coins makes the saved total traceable: an uncleared stage 0 must save
        // 100 + 2000 = 2100.
        GameManager.totalCoin = 100;

        SystemWinController win = Win(stage);

        Assert.Equal(title, win.textMeshStage.text);
        Assert.Equal(new[] { coins.ToString(), "(+120)", gems.ToString(), "(+3)", "17" },
            new[] { win.textMeshCoin.text, win.textMeshCoinDrop.text, win.textMeshGem.text, win.textMeshGemDrop.text, win.textMeshKill.text });
        Assert.Equal(1, GameManager.bonusStage[stage]);
        // The totals are read back from PlayerPrefs, so the win screen has to save them, not only
        // change GameManager.
        Assert.Equal(100 + coins, PlayerPrefs.GetInt("totalCoin", 0));
        Assert.Equal(gems, PlayerPrefs.GetInt("totalGem", 0));
    }

    [Fact]
    public void WinScreenHidesNextAfterTheLastStageAndBothButtonsInTheTutorial()
    {
        // Stage index 129 counts as the last one: 128 still offers Next, 129 hides it.
        Assert.True(Win(128).btnNext.activeSelf);
        Assert.False(Win(129).btnNext.activeSelf);

        // Tutorial 1 is set before Win builds the screen, and it hides both Next and Replay.
        GameManager.Tutorial = 1;
        SystemWinController win = Win(0);
        Assert.False(win.btnNext.activeSelf || win.btnReplay.activeSelf);
    }

    [Theory]
    [InlineData(999, 999)]
    [InlineData(1000, 0)]
    public void ArenaWinGivesItsCoinsAndGemsUnder1000(int gemPVP, int gems)
    {
        // In the arena the title becomes "PVP Battle Complete" and the pay is coinPVP (700) plus
        // gemPVP, except that a gemPVP of 1000 pays no gems while 999 pays all 999.
        GameManager.isArena = true;

        SystemWinController win = Win(0, gemPVP);

        Assert.Equal("PVP Battle Complete", win.textMeshStage.text);
        Assert.Equal(700, GameManager.totalCoin);
        Assert.Equal(gems, GameManager.totalGem);
        Assert.False(win.btnNext.activeSelf || win.btnReplay.activeSelf);
    }

    [Theory]
    [InlineData("OnclickReplay", "LoadingGamePlay", 7)]
    [InlineData("OnclickNext", "LoadingGamePlay", 8)]
    [InlineData("OnclickHome", "LoadingShop", 0)]
    public void WinButtonsLoadTheirSceneWithTheButtonSound(string button, string scene, int stage)
    {
        // Stage 7 traced: Replay keeps 7, Next sets 8, Home sets 0 and goes to the shop's loading
        // scene.
        Win(7);

        Tap("SystemWin", button);

        // Every button is expected to start the sound source as well as switch the scene.
        Assert.True(AudioController.Instance.sound.isPlaying);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.Equal(stage, GameManager.stage);
    }

    [Theory]
    [InlineData(5, "Stage 6 Failed")]
    [InlineData(130, "Boss 1 Failed")]
    [InlineData(143, "Black Hole Failed")]
    public void LoseScreenNamesTheStageAndGivesOnlyTheDrops(int stage, string title)
    {
        SystemLoseController lose = Lose(stage);

        // Unlike a win, a loss pays nothing itself: coin and gem totals read 0 next to the drops.
        // Stage 130 is named "Boss 1" and 143 "Black Hole".
        Assert.Equal(title, lose.textMeshStage.text);
        Assert.Equal(new[] { "0", "(+120)", "0", "(+3)", "17" },
            new[] { lose.textMeshCoin.text, lose.textMeshCoinDrop.text, lose.textMeshGem.text, lose.textMeshGemdrop.text, lose.textMeshKill.text });
        Assert.True(lose.btnReplay.activeSelf);
    }

    [Fact]
    public void LoseScreenHidesReplayInTheTutorialAndTheArena()
    {
        GameManager.Tutorial = 1;
        Assert.False(Lose(0).btnReplay.activeSelf);

        // Tutorial 2 keeps the tutorial out of the second case, so Replay is hidden only by the
        // arena, which also keeps the "Complete" title on a loss.
        GameManager.Tutorial = 2;
        GameManager.isArena = true;
        SystemLoseController lose = Lose(0);
        Assert.Equal("PVP Battle Complete", lose.textMeshStage.text);
        Assert.False(lose.btnReplay.activeSelf);
    }

    [Fact]
    public void LoseButtonsReplayTheStageOrGoHome()
    {
        Lose(7);
        Tap("SystemLose", "OnclickReplay");
        Assert.Equal("LoadingGamePlay", SceneManager.GetActiveScene().name);
        Assert.Equal(7, GameManager.stage);

        // A new screen is built for the second tap, since the first tap has already switched the
        // scene.
        Lose(7);
        Tap("SystemLose", "OnclickHome");
        Assert.Equal("LoadingShop", SceneManager.GetActiveScene().name);
    }

    // The gameplay's UI with its joystick and the pause dialog's prefab, kept out of the scene.
    static UIGamePlayController GamePlayUI()
    {
        UIGamePlayController ui = new GameObject("UIGamePlay").AddComponent<UIGamePlayController>();
        ui.joytick = new GameObject("Joytick");
        ui.dialogPause = new GameObject("DialogPause");
        // The prefab stays inactive; pausing is checked through the clone it spawns,
        // "DialogPause(Clone)".
        ui.dialogPause.SetActive(false);
        SystemPause pause = ui.dialogPause.AddComponent<SystemPause>();
        // Board, OFFSound and OFFMusic are separate objects, not children, so the spawned dialog
        // still refers to these same objects and tests can read them through the prefab.
        pause.board = new GameObject("Board");
        pause.OFFSound = new GameObject("OFFSound");
        pause.OFFMusic = new GameObject("OFFMusic");
        return ui;
    }

    [Fact]
    public void PauseStopsTimeAndContinueRunsItAgain()
    {
        UIGamePlayController ui = GamePlayUI();
        Transform board = ui.dialogPause.GetComponent<SystemPause>().board.transform;

        Tap("UIGamePlay", "OnclickPause");
        Assert.Equal(0, Time.timeScale);
        Assert.False(ui.joytick.activeSelf);
        Assert.Equal(1, board.localScale.x, 3);

        // Continue undoes each step of the pause: joystick back, board shrunk to 0, time at 1, and
        // the clone destroyed.
        Tap("DialogPause(Clone)", "OnclickContinue");
        Assert.True(ui.joytick.activeSelf);
        Assert.Equal(0, board.localScale.x, 3);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("DialogPause(Clone)"));
    }

    [Fact]
    public void PauseBoardGrowsIn025SecondsOfUnscaledTime()
    {
        Transform board = GamePlayUI().dialogPause.GetComponent<SystemPause>().board.transform;
        GameObject.Find("UIGamePlay").SendMessage("OnclickPause");

        // Time.timeScale is 0 after pausing, so the board grows only if it runs on unscaled time:
        // half of the 0.25 seconds gives scale 0.55, the whole gives 1.
        Host.Frame(0.125f);
        Assert.Equal(0.55f, board.localScale.x, 3);
        Host.Frame(0.125f);
        Assert.Equal(1, board.localScale.x, 3);
    }

    [Theory]
    [InlineData("OnclickReplay", "LoadingGamePlay")]
    [InlineData("OnclickMenu", "LoadingShop")]
    public void PausedGameCanBeReplayedOrLeft(string button, string scene)
    {
        GameManager.stage = 12;
        GamePlayUI();
        Tap("UIGamePlay", "OnclickPause");
        // Stage is cleared after pausing: Replay must still start stage 12, while Menu leaves it
        // at 0.
        GameManager.stage = 0;

        Tap("DialogPause(Clone)", button);

        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.Equal(button == "OnclickReplay" ? 12 : 0, GameManager.stage);
    }

    [Fact]
    public void SoundAndMusicButtonsTurnThemOnAndOff()
    {
        // With key_sound at 0 the dialog opens with OFFSound shown and the sound source silent.
        GameManager.key_sound = 0;
        GamePlayUI();
        Tap("UIGamePlay", "OnclickPause");
        SystemPause pause = GameObject.Find("DialogPause(Clone)").GetComponent<SystemPause>();
        AudioSource sound = AudioController.Instance.sound;
        Assert.True(pause.OFFSound.activeSelf);
        Assert.False(pause.OFFMusic.activeSelf || sound.isPlaying);

        // Music tap shows OFFMusic and mutes the music source.
        Tap("DialogPause(Clone)", "OnclickMusic");
        Assert.True(pause.OFFMusic.activeSelf);
        Assert.True(AudioController.Instance.music.mute);
        // The first Sound tap hides OFFSound and keeps the source silent; the second plays the
        // sound, shows OFFSound again and leaves key_sound at 0.
        Tap("DialogPause(Clone)", "OnclickSound");
        Assert.False(pause.OFFSound.activeSelf || sound.isPlaying);

        Tap("DialogPause(Clone)", "OnclickSound");
        Assert.True(sound.isPlaying);
        Assert.True(pause.OFFSound.activeSelf);
        Assert.Equal(0, GameManager.key_sound);
    }
}
