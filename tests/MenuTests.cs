/*
 * Drives the level-selection, result, main-menu, loading and pause components directly, calling
 * Start and Update by name through SendMessage as a scene would, then reads the outcome from
 * PlayerPrefs, Application.loadedLevel and loadedLevelName, Time.timeScale, active flags and
 * console text captured by Logged. Every test begins from the cleared state the EngineTest
 * constructor sets, so each test writes the prefs it depends on before building components. Level
 * numbers kept in prefs run from 1 up to a cap of 10, while scene indices are separate: the tests
 * expect level play to load scene 1 and the loading screen to load scene 2.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelSelectionTests : EngineTest
{
    /// <summary>
    /// Builds a level-selection screen with four locks that start active and four selection images
    /// that start inactive, so the test can see exactly which ones Start and SetLevel switch; ExitD
    /// is the loading panel and starts hidden.
    /// </summary>
    static UiHelper LevelSelection()
    {
        UiHelper ui = Add<UiHelper>("LevelSelection");
        ui.levelselection = true;
        ui.locks = Objects(4, true);
        ui.SelectImages = Objects(4, false);
        ui.ExitD = Off("Loading");
        return ui;
    }

    [Fact]
    public void FirstLaunchUnlocksLevelOneAndSetLevelSelectsTheChosenLevel()
    {
        UiHelper ui = LevelSelection();
        // On empty prefs, Start is expected to write UnlockedLevelNo 1 and turn no lock off, so
        // all four stay active.
        ui.gameObject.SendMessage("Start");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevelNo"));
        Assert.Equal(new[] { true, true, true, true }, Active(ui.locks));

        // Selection images are indexed from zero: level 3 leaves only SelectImages[2] on, and
        // LoadLevel becomes the level name built from the number.
        ui.SetLevel(3);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal("Level3", PlayerPrefs.GetString("LoadLevel"));
        Assert.Equal(new[] { false, false, true, false }, Active(ui.SelectImages));
    }

    [Fact]
    public void EveryVisitOpensTheUnlockedLevelsAndSelectsLevelOne()
    {
        // With UnlockedLevelNo 3, the locks at indices 1 and 2 (levels 2 and 3) go off while index
        // 0 and 3 stay on, and a stored LevelNo of 3 is reset to 1.
        PlayerPrefs.SetInt("UnlockedLevelNo", 3);
        PlayerPrefs.SetInt("LevelNo", 3);
        UiHelper ui = LevelSelection();
        ui.gameObject.SendMessage("Start");
        Assert.Equal(new[] { true, false, false, true }, Active(ui.locks));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal(new[] { true, false, false, false }, Active(ui.SelectImages));
    }

    /// <summary>Plays a level with two unlocked: lock panel shown, loading shown, scene asked for.</summary>
    static (bool, bool, int) Play(int level)
    {
        // With two levels unlocked, level 2 is open and level 3 is locked; -1 in the result means
        // no scene was loaded, since the constructor resets loadedLevel to -1.
        PlayerPrefs.SetInt("UnlockedLevelNo", 2);
        UiHelper ui = LevelSelection();
        ui.SetLevel(level);
        GameObject lockPanel = Off("LockPanel");
        // playLevel takes the lock panel as its argument instead of reading it from a field.
        ui.playLevel(lockPanel);
        return (lockPanel.activeSelf, ui.ExitD.activeSelf, Application.loadedLevel);
    }

    [Fact]
    public void AnOpenLevelShowsLoadingAndLoadsSceneOne()
    {
        Assert.Equal((false, true, 1), Play(2));
    }

    [Fact]
    public void ALockedLevelShowsTheLockPanelAndLoadsNothing()
    {
        Assert.Equal((true, false, -1), Play(3));
    }

    [Fact]
    public void ModesStoreTheModeResetTimeAndLoadTheSceneGiven()
    {
        UiHelper ui = Add<UiHelper>();
        // timeScale is forced to 0 before each call so that the asserted 1 proves the call
        // restored it.
        Time.timeScale = 0;
        ui.FreeMode(3);
        Assert.Equal(("FreeMode", 3, 1f), (PlayerPrefs.GetString("Mode"), Application.loadedLevel, Time.timeScale));
        Time.timeScale = 0;
        ui.CarrierMode(4);
        Assert.Equal(("CarrierMode", 4, 1f), (PlayerPrefs.GetString("Mode"), Application.loadedLevel, Time.timeScale));
        Time.timeScale = 0;
        // ModesSelect stores the given string as Mode but loads nothing, so loadedLevel is still 4
        // from CarrierMode.
        ui.ModesSelect("Night");
        Assert.Equal(("Night", 4, 1f), (PlayerPrefs.GetString("Mode"), Application.loadedLevel, Time.timeScale));
        Time.timeScale = 0;
        ui.Level_Load(5);
        Assert.Equal((5, 1f), (Application.loadedLevel, Time.timeScale));
    }

    [Fact]
    public void NextLevelFromAMenuRaisesLevelNoAndLoads()
    {
        PlayerPrefs.SetInt("LevelNo", 3);
        PlayerPrefs.SetString("LoadLevel", "Level3");
        // UiHelper.nectLevel raises LevelNo from 3 to 4 but loads by the name already stored under
        // LoadLevel, "Level3", which it does not rewrite.
        Add<UiHelper>().nectLevel(0);
        Assert.Equal(4, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal("Level3", Application.loadedLevelName);

        // LevelLoad.nectLevel raises LevelNo again, 4 to 5, and loads the scene index passed in.
        Add<LevelLoad>().nectLevel(2);
        Assert.Equal(5, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void LevelNoAndUnlockingStopAtTen()
    {
        // Both nectLevel versions leave LevelNo at 10 once it reaches 10.
        PlayerPrefs.SetInt("LevelNo", 10);
        Add<UiHelper>().nectLevel(0);
        Add<LevelLoad>().nectLevel(1);
        Assert.Equal(10, PlayerPrefs.GetInt("LevelNo"));

        PlayerPrefs.SetString("GameOver", "LevelComplete");
        PlayerPrefs.SetInt("UnlockedLevelNo", 10);
        // A completed level with UnlockedLevelNo already 10 keeps it at 10; ResultScreen is
        // internal static so this class can reuse it.
        ResultTests.ResultScreen().gameObject.SendMessage("Start");
        Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevelNo"));
    }

    [Fact]
    public void TheLoadingScreenLoadsSceneTwoOnlyWhenAskedTo()
    {
        // Without IsLevelLoad, Start loads nothing; with it set, Start loads scene 2.
        Add<LevelLoad>().gameObject.SendMessage("Start");
        Assert.Equal(-1, Application.loadedLevel);

        LevelLoad loading = Add<LevelLoad>();
        loading.IsLevelLoad = true;
        loading.gameObject.SendMessage("Start");
        Assert.Equal(2, Application.loadedLevel);

        Time.timeScale = 0;
        loading.Level_Load(4);
        Assert.Equal((4, 1f), (Application.loadedLevel, Time.timeScale));
    }
}

public class ResultTests : EngineTest
{
    internal static GameOver ResultScreen()
    {
        GameOver result = Add<GameOver>("Result");
        // All three panels start inactive so Start's choices show up as flags turned on.
        GameObject[] panels = Objects(3, false);
        result.LevelComp = panels[0];
        result._GameOver = panels[1];
        result.Next = panels[2];
        return result;
    }

    [Fact]
    public void ACompletedLevelUnlocksTheNextAndNextLoadsIt()
    {
        PlayerPrefs.SetString("GameOver", "LevelComplete");
        PlayerPrefs.SetInt("UnlockedLevelNo", 2);
        PlayerPrefs.SetInt("LevelNo", 2);
        GameOver result = ResultScreen();
        // LevelComplete shows LevelComp and Next, hides _GameOver, and raises UnlockedLevelNo from
        // 2 to 3.
        result.gameObject.SendMessage("Start");
        Assert.Equal((true, false, true), (result.LevelComp.activeSelf, result._GameOver.activeSelf, result.Next.activeSelf));
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevelNo"));

        // _Next raises LevelNo 2 to 3, stores "Level3" and loads scene 1, the same scene level
        // play uses.
        result._Next();
        Assert.Equal(3, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal("Level3", PlayerPrefs.GetString("LoadLevel"));
        Assert.Equal(1, Application.loadedLevel);

        PlayerPrefs.SetInt("LevelNo", 10);
        result._Next();
        Assert.Equal((10, "Level10"), (PlayerPrefs.GetInt("LevelNo"), PlayerPrefs.GetString("LoadLevel")));

        // Resetting loadedLevel first shows that _Restart itself loaded scene 1.
        Application.loadedLevel = -1;
        result._Restart();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void AFailedRunShowsGameOverAndHidesNext()
    {
        PlayerPrefs.SetString("GameOver", "NOLevelComplete");
        PlayerPrefs.SetInt("UnlockedLevelNo", 2);
        GameOver result = ResultScreen();
        // Next is switched on beforehand to prove Start turns it off for a failed run.
        result.Next.SetActive(true);
        result.gameObject.SendMessage("Start");
        Assert.Equal((false, true, false), (result.LevelComp.activeSelf, result._GameOver.activeSelf, result.Next.activeSelf));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevelNo"));
    }

    static mainmenu Menu(bool gameOver)
    {
        mainmenu menu = Add<mainmenu>("Menu");
        // The GameOver flag decides whether Start adds the run's Distance into TotalDistance; Exit
        // starts hidden.
        menu.GameOver = gameOver;
        menu.Exit = Off("Exit");
        return menu;
    }

    [Fact]
    public void TheMenuAddsTheRunToTheTotalAndServesItsButtons()
    {
        // 1500 + 600 = 2100 is stored as the total, Distance is reset to 0, and NightMode becomes
        // 1 because 2100 is over 2000.
        PlayerPrefs.SetFloat("Distance", 1500);
        PlayerPrefs.SetFloat("TotalDistance", 600);
        mainmenu menu = Menu(true);
        menu.gameObject.SendMessage("Start");
        Assert.Equal((2100f, 0f, 1), (PlayerPrefs.GetFloat("TotalDistance"), PlayerPrefs.GetFloat("Distance"), PlayerPrefs.GetInt("NightMode")));

        Application.loadedLevel = 0;
        // Escape in scene 0 with ModeSelection unset is expected to open Exit.
        Input.keysDown.Add(KeyCode.Escape);
        menu.gameObject.SendMessage("Update");
        Assert.True(menu.Exit.activeSelf);

        menu.Deactive(menu.Exit);
        Assert.False(menu.Exit.activeSelf);
        menu.Active(menu.Exit);
        Assert.True(menu.Exit.activeSelf);

        // restart loads by the scene name saved under Restart.
        PlayerPrefs.SetString("Restart", "Level2");
        menu.restart(0);
        Assert.Equal("Level2", Application.loadedLevelName);
        menu.LoadLevel(3);
        Assert.Equal(3, Application.loadedLevel);
        // Url and Quit report through console output, so Logged captures them for the asserts.
        string log = Logged(() => { menu.Url("https://example.com/"); menu.Quit(); });
        Assert.Contains("OpenURL https://example.com/", log);
        Assert.Contains("Quit", log);
    }

    [Fact]
    public void NightModeNeedsMoreThan2000InAll()
    {
        // 2000 + 0 = 2000 is not over 2000, so NightMode stays 0: the limit is strict.
        PlayerPrefs.SetFloat("Distance", 2000);
        Menu(true).gameObject.SendMessage("Start");
        Assert.Equal(2000f, PlayerPrefs.GetFloat("TotalDistance"));
        Assert.Equal(0, PlayerPrefs.GetInt("NightMode"));
    }

    [Fact]
    public void EscapeOpensExitOnlyInSceneZeroWithModeSelectionClosed()
    {
        // Escape stays held for both checks: in scene 1, and in scene 0 with ModeSelection open,
        // Exit must stay hidden.
        Input.keysDown.Add(KeyCode.Escape);
        mainmenu menu = Menu(false);
        Application.loadedLevel = 1;
        menu.gameObject.SendMessage("Update");
        Assert.False(menu.Exit.activeSelf);

        Application.loadedLevel = 0;
        menu.ModeSelection = true;
        menu.gameObject.SendMessage("Update");
        Assert.False(menu.Exit.activeSelf);
    }
}

public class CallbackTests : EngineTest
{
    [Fact]
    public void PauseStopsTimeAndResumeRestartsIt()
    {
        GameObject panel = new GameObject("PausePanel");
        PauseDilogue pause = Add<PauseDilogue>();
        pause.PauseButtonClick(panel);
        Assert.Equal((true, 0f), (panel.activeSelf, Time.timeScale));
        pause.Resume(panel);
        Assert.Equal((false, 1f), (panel.activeSelf, Time.timeScale));

        UIHelper helper = Add<UIHelper>();
        helper.Pausebtn(panel);
        Assert.Equal((true, 0f), (panel.activeSelf, Time.timeScale));
        helper.Resume(panel);
        Assert.Equal((false, 1f), (panel.activeSelf, Time.timeScale));

        // Restart reloads the current index 3; the log is checked because loadedLevel reads 3
        // either way, and the panel must close with time restored.
        Application.loadedLevel = 3;
        pause.PauseButtonClick(panel);
        Assert.Contains("LoadLevel 3", Logged(() => pause.Restart(panel)));
        Assert.Equal((false, 1f), (panel.activeSelf, Time.timeScale));

        Time.timeScale = 0;
        pause.LoadLevel(0);
        Assert.Equal((0, 1f), (Application.loadedLevel, Time.timeScale));
    }

    [Fact]
    public void UICallbacksSwitchObjectsOpenLinksLoadAndQuit()
    {
        UIHelper helper = Add<UIHelper>();
        UiHelper menu = Add<UiHelper>();
        LevelLoad loading = Add<LevelLoad>();
        GameObject panel = new GameObject("Panel");
        // Each pair must hide then show the same object; the three components offer this under
        // different method names.
        var switches = new (Action<GameObject> off, Action<GameObject> on)[]
        {
            (helper.setActiveObjectFalse, helper.setObjectActive), (menu.NO, menu.Active), (loading.NO, loading.Active),
        };
        foreach (var (off, on) in switches)
        {
            off(panel);
            Assert.False(panel.activeSelf);
            on(panel);
            Assert.True(panel.activeSelf);
        }

        string log = Logged(() =>
        {
            helper.RateUs();
            helper.MoreApps();
            helper.GooglePlus();
            helper.FaceBook();
            helper.Twitter();
            helper.OpenUrl("https://example.com/a");
            menu.Openurl("https://example.com/b");
            loading.Openurl("https://example.com/c");
            helper.ExitGame();
            menu.yES();
            loading.yES();
        });
        Assert.Contains("OpenURL " + Z.ZSettings.Instance.GetRateUsLink(), log);
        Assert.Contains("OpenURL " + Z.ZSettings.Instance.GetMoreAppsLink(), log);
        Assert.Contains("OpenURL https://example.com/c", log);
        // Split gives one more piece than there are matches, so minus one counts them: eight https
        // links from the eight link calls and three quits from ExitGame and both yES calls.
        Assert.Equal((8, 3), (log.Split("OpenURL https://").Length - 1, log.Split("Quit").Length - 1));

        Time.timeScale = 0;
        // loadLevel works by index and by name, and both forms restore timeScale to 1.
        helper.loadLevel(2);
        Assert.Equal((2, 1f), (Application.loadedLevel, Time.timeScale));
        Time.timeScale = 0;
        helper.loadLevel("Level4");
        Assert.Equal(("Level4", 1f), (Application.loadedLevelName, Time.timeScale));
    }

    [Fact]
    public void SetObjectActiveOfNothingThrows()
    {
        // The test expects a NullReferenceException when no object is passed.
        Assert.Throws<NullReferenceException>(() => Add<UIHelper>().setObjectActive(null));
    }
}
