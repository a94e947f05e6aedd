// Level flow, menus and UI, with button handlers called as a UI button would.
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game;

public class FlowTests
{
    private static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void PassGrowsTheMaskThenLoadsTheNextLevel()
    {
        Load(0);
        Find<GameStart>().StartOther();
        Put(Player, 19.5f, 0.5f);
        Run(5);
        // Standing at x 19.5 starts the pass. Within five frames, the x scale of the _Mask texture
        // on the Black object is expected past 10.
        Assert.True(GameObject.Find("Black").GetComponent<Renderer>().material.GetTextureScale("_Mask").x > 10);
        Run(30);
        Assert.Equal("SecondScene", Scene);
        // The scene switch happens inside a frame. One more frame runs the new scene's first
        // frame, as Game.Load does, before CurrentLevel is read.
        Run(1);
        Assert.Equal(2, Find<Mover>().CurrentLevel);
        Put(Player, 19.5f, 0.5f);
        Run(40);
        Assert.Equal("ThirdScene", Scene);
        Run(1);
        Assert.Equal(3, Find<Mover>().CurrentLevel);
    }

    [Fact]
    public void PassInThirdScenePlaysTheEnding()
    {
        Load(2);
        Put(Player, 29.5f, 0.5f);
        Run(5);
        // Within five frames, the ending shrinks chr_gesso to scale 0, shows LastPlayer at 0.5,
        // sets the camera size to 8, removes Phone and disables Mover.
        Assert.Equal(0, Player.transform.localScale.x);
        Assert.Equal(0.5f, GameObject.Find("LastPlayer").transform.localScale.x);
        Assert.Equal(8, GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize);
        Assert.Null(GameObject.Find("Phone"));
        Assert.False(Find<Mover>().enabled);
        Run(590);
        // After 595 frames the end panel is still hidden and the player stands at (36, 6). The
        // panel shows within the next 40 frames.
        Assert.False(Scenes.endPanel.activeSelf);
        Assert.Equal(36, At.x, 0.01f);
        Assert.Equal(6, At.y, 0.01f);
        Run(40);
        Assert.True(Scenes.endPanel.activeSelf);
    }

    [Fact]
    public void TransShrinksTheWipeThenHidesIt()
    {
        Load(1);
        GameObject wipe = Make("wipe", 0, 0);
        wipe.AddComponent<Renderer>();
        trans t = wipe.AddComponent<trans>();
        Run(1);
        Assert.Equal(0, wipe.transform.localScale.x);
        t.gameStart();
        // gameStart takes effect within the call, before any frame. The one frame after it lowers
        // GetScale from 99 to 89.
        Assert.Equal((4f, 99f), (wipe.transform.localScale.x, t.GetScale()));
        Run(1);
        Assert.Equal(89, t.GetScale(), 0.01f);
        Run(60);
        Assert.False(t.ifStart);
        Assert.Equal(0, wipe.transform.localScale.x);
    }

    [Fact]
    public void GameStartFreezesOnlyTheFirstScene()
    {
        Load(0);
        GameStart start = Find<GameStart>();
        Assert.Equal(0, Time.timeScale);
        Assert.True(start.FirstScene.activeSelf && start.BackGround.activeSelf && start.Text.activeSelf);
        Assert.False(start.canvas1.activeSelf);
        Run(30, KeyCode.RightArrow);
        Assert.Equal(0, At.x);
        start.StartOther();
        Assert.Equal(1, Time.timeScale);
        Assert.True(start.canvas1.activeSelf);
        Time.timeScale = 0;
        // This calls Engine.Load, not Game.Load, so the helper does not reset Time.timeScale. The
        // 1 seen after a frame comes from scene 1 itself.
        Engine.Load(1);
        Run(1);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void StartButtonFreezesTimeUntilClicked()
    {
        Load(1);
        StartButton button = Make("start", 0, 0).AddComponent<StartButton>();
        Run(1);
        Assert.Equal(0, Time.timeScale);
        button.btn_start();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseContinueAndEscape()
    {
        Load(1);
        Find<Pause>().btn_pause();
        Assert.True(Scenes.pauseCanvas.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Find<Contienue>().btn_continue();
        Assert.Equal(1, Time.timeScale);
        // The canvas is hidden by hand, so the Escape that follows is checked for showing it
        // again.
        Scenes.pauseCanvas.SetActive(false);
        Run(1, KeyCode.Escape);
        Assert.True(Scenes.pauseCanvas.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // A frame with no key sits between the two presses, so the second Escape is a new press,
        // and it resumes.
        Run(1);
        Run(1, KeyCode.Escape);
        Assert.False(Scenes.pauseCanvas.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // With the main menu active, Escape is expected to leave the pause canvas hidden and time
        // running.
        Scenes.mainMenu.SetActive(true);
        Run(1);
        Run(1, KeyCode.Escape);
        Assert.False(Scenes.pauseCanvas.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LevelChooseLoadsLevelsAndQuits()
    {
        Load(0);
        Find<LevelChoose>().LoadLevel3();
        Run(1);
        Assert.Equal("ThirdScene", Scene);
        Find<LevelChoose>().LoadLevel2();
        Run(1);
        Assert.Equal("SecondScene", Scene);
        Find<LevelChoose>().LoadLevel1();
        Run(1);
        Assert.Equal("FirstScene", Scene);
        // Engine.quit is cleared before each call and at the end. Neither check can pass on a
        // leftover value, and no other test sees the flag set.
        Engine.quit = false;
        Find<LevelChoose>().QuitGame();
        Assert.True(Engine.quit);
        Engine.quit = false;
        Find<Quit>().btn_quit();
        Assert.True(Engine.quit);
        Engine.quit = false;
    }

    [Fact]
    public void ClickLevelStoresFirstStartInAFile()
    {
        Load(1);
        // Deleting the file first makes the assert see only what ClickLevel writes, a line reading
        // FirstStart=1.
        File.Delete(PlayerPrefs.file);
        Find<PrefebsDeal>().ClickLevel();
        Assert.Contains("FirstStart=1", File.ReadAllLines(PlayerPrefs.file));
    }

    [Fact]
    public void PlayIdlePlaysIdleOnTheCharacter()
    {
        Load(1);
        Find<StartPlay>().PlayIdle();
        Assert.Equal("Idle", Player.GetComponent<Animator>().state);
    }
}
