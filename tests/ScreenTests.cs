/*
 * Walks the menu, selection, helicopter, level one info point and ad screens through timed frames.
 * It checks the scenes they load, the PlayerPrefs keys they store, the ads they request and the
 * pages they open. Each delay is bracketed by two runs, one just short of it and one just past it,
 * which pins it to within a fraction of a second. Every test starts from a reset host, so no key,
 * volume or loaded scene carries over.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// Jobs 1 to 5, 10 and 11: the menus, the helicopter intro, level 1's info point and the ad screens.
public class ScreenTests : SceneTest
{
    [Fact]
    public void SplashLoadsTheMainMenuAfterFiveSeconds()
    {
        Add<splash>();
        // The 5 s bracket: nothing is loaded at 4.9 s, and MainMenu is loaded by 5.1 s.
        Host.Run(4.9f);
        Assert.Equal("", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void MainMenuStartsTheAdsAndItsButtonsReachTheirPages()
    {
        // soundOff is filled as shown, so the first frame must hide it itself and show soundOn
        // while the volume is up.
        var menu = Fill(Add<MainMenu>(), "soundOff");
        Host.Run(0.02f);
        Assert.Equal(eGameStates.GAMEPLAY, AdsManager.asked);
        Assert.True(menu.soundOn.activeSelf);
        Assert.False(menu.soundOff.activeSelf);
        Assert.True(Advertisement.isReady());
        menu.LikeUs();
        Assert.Equal("https://social.example/profile", Application.openedURL);
        menu.RateUs();
        Assert.Equal("http://games.example/", Application.openedURL);
        // Cleared so that MoreGames' delayed open, between 0.4 and 0.6 s, can be told apart from
        // RateUs' earlier open of the same page.
        Application.openedURL = null;
        menu.MoreGames();
        Host.Run(0.4f);
        Assert.Null(Application.openedURL);
        Host.Run(0.2f);
        Assert.Equal("http://games.example/", Application.openedURL);
        menu.quit();
        Assert.True(Application.quitAsked);
        menu.Play();
        // Play loads Selection on the next frame, not during the call.
        Assert.Equal("", Application.loadedLevelName);
        Host.Run(0.02f);
        Assert.Equal("Selection", Application.loadedLevelName);
    }

    [Fact]
    public void MuteWaitsHalfASecondAndOutlivesTheSceneAndUnmuteDoesNot()
    {
        var menu = Fill(Add<MainMenu>());
        Host.Run(0.02f);
        menu._soundOn();
        // Muting takes effect after 0.4 s but by 0.6 s. The volume set then survives the scene
        // changes below, so a new menu starts in the muted layout, while unmuting acts at once.
        Host.Run(0.4f);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(menu.soundOn.activeSelf);
        Host.Run(0.2f);
        Assert.Equal(0, AudioListener.volume);
        Assert.False(menu.soundOn.activeSelf);
        Assert.True(menu.soundOff.activeSelf);
        Application.LoadLevel("Selection");
        Application.LoadLevel("MainMenu");
        menu = Fill(Add<MainMenu>());
        Host.Run(0.02f);
        Assert.False(menu.soundOn.activeSelf);
        Assert.True(menu.soundOff.activeSelf);
        menu._soundOff();
        Assert.Equal(1, AudioListener.volume);
        Assert.True(menu.soundOn.activeSelf);
        Assert.False(menu.soundOff.activeSelf);
    }

    [Fact]
    public void SelectionUnlocksOnlyLevelsWhoseKeyHoldsTheirNumber()
    {
        PlayerPrefs.SetInt("LevelLock2", 2);
        // A key unlocks its level only when it holds that level's number, so LevelLock3 holding 2
        // keeps level three's lock shown and its button disabled.
        PlayerPrefs.SetInt("LevelLock3", 2);
        PlayerPrefs.SetInt("LevelLock4", 4);
        var selection = Fill(Add<SelectionManager>(), "level2Lock", "level3Lock", "level4Lock");
        Host.Run(0.02f);
        Assert.False(selection.level2Lock.activeSelf);
        Assert.True(selection.level2.GetComponent<Button>().enabled);
        Assert.True(selection.level3Lock.activeSelf);
        Assert.False(selection.level3.GetComponent<Button>().enabled);
        Assert.False(selection.level4Lock.activeSelf);
        Assert.True(selection.level4.GetComponent<Button>().enabled);
    }

    [Theory, InlineData("Level1", 1), InlineData("Level2", 2), InlineData("Level3", 3), InlineData("Level4", 4)]
    public void ALevelChoiceShowsLoadingAndIsStoredTwoSecondsLater(string level, int number)
    {
        var selection = Fill(Add<SelectionManager>());
        // Each level has its own method, called here by name. The loading screen shows at once,
        // and the choice is stored under leveltrue about two seconds later, together with the
        // Helicopter scene.
        typeof(SelectionManager).GetMethod(level).Invoke(selection, null);
        Assert.True(selection.loading.activeSelf);
        Host.Run(1.9f);
        Assert.Equal(0, PlayerPrefs.GetInt("leveltrue"));
        Host.Run(0.2f);
        Assert.Equal(number, PlayerPrefs.GetInt("leveltrue"));
        Assert.Equal("Helicopter", Application.loadedLevelName);
    }

    [Fact]
    public void SelectionInfoSocialAndBackButtons()
    {
        var selection = Fill(Add<SelectionManager>());
        selection.Infobtn();
        Assert.True(selection.info.activeSelf);
        selection.FB();
        Assert.Equal("https://social.example/games-studio", Application.openedURL);
        selection.BackMenu();
        // The return to the selection page waits about one second, while the return to the main
        // menu is checked only by 1.1 s.
        Host.Run(0.9f);
        Assert.Equal("", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("Selection", Application.loadedLevelName);
        Fill(Add<SelectionManager>()).Back();
        Host.Run(1.1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Theory, InlineData(1, "Level1"), InlineData(2, "Level2"), InlineData(3, "Level3"), InlineData(4, "Level4"), InlineData(7, "Helicopter")]
    public void HelicopterFliesThenLoadsTheChosenLevel(int choice, string scene)
    {
        PlayerPrefs.SetInt("leveltrue", choice);
        // The scene is set first, so for a choice outside 1 to 4 the final Helicopter name shows
        // only that no other level loaded.
        Application.LoadLevel("Helicopter");
        var pad = Fill(Add<HC_Collision>(), "agent", "cam1");
        Enter(pad, "agent");
        Assert.False(pad.agent.activeSelf);
        Assert.True(pad.helicopter.GetComponent<Animator>().enabled);
        // The camera swap lands between 7.9 and 8.1 s after the agent arrives, and the chosen
        // level loads between 25.4 and 25.6 s.
        Host.Run(7.9f);
        Assert.True(pad.cam1.activeSelf);
        Host.Run(0.2f);
        Assert.False(pad.cam1.activeSelf);
        Assert.True(pad.cam2.activeSelf);
        Assert.True(pad.helicopter2.activeSelf);
        Host.Run(17.3f);
        Assert.Equal("Helicopter", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void HelicopterIgnoresAColliderThatIsNotTheAgent()
    {
        PlayerPrefs.SetInt("leveltrue", 1);
        var pad = Fill(Add<HC_Collision>(), "agent", "cam1");
        // A tag other than the agent's starts nothing, even after 30 s.
        Enter(pad, "player");
        Host.Run(30f);
        Assert.True(pad.agent.activeSelf);
        Assert.False(pad.helicopter.GetComponent<Animator>().enabled);
        Assert.True(pad.cam1.activeSelf);
        Assert.Equal("", Application.loadedLevelName);
    }

    [Theory, InlineData("player", true), InlineData("agent", false)]
    public void InfoPointFreezesTheCountdownAndOnlyThePlayerActivatesTheLevel(string tag, bool activates)
    {
        var point = Add<Level1>();
        point.ts = Fill(Add<TimeScript1>());
        point.ts.time = 30;
        Fill(point);
        Host.Run(1f);
        // Any tag freezes the countdown and shows the info, but only "player" activates the level1
        // objects.
        Enter(point, tag);
        var left = point.ts.time;
        Host.Run(1f);
        Assert.Equal(left, point.ts.time);
        Assert.True(point.info.activeSelf);
        Assert.All(point.level1, o => Assert.Equal(activates, o.activeSelf));
        point.close();
        Assert.False(point.info.activeSelf);
    }

    [Theory, InlineData(typeof(Missionfail)), InlineData(typeof(unityshow))]
    public void TheSharedCounterPicksTheAdAndAUnityAdWaitsUntilReady(Type screen)
    {
        // Both screens share the unityAd counter, and each visit adds one. At 3 the AdsManager
        // gameplay ad is requested, and at 4 a Unity ad is shown, but only once Advertisement is
        // initialised.
        PlayerPrefs.SetInt("unityAd", 3);
        Add(screen);
        Host.Run(0.02f);
        Assert.Equal(eGameStates.GAMEPLAY, AdsManager.asked);
        Assert.Equal(4, PlayerPrefs.GetInt("unityAd"));

        AdsManager.asked = null;
        Add(screen);
        Host.Run(0.1f);
        Assert.Null(AdsManager.asked);
        Assert.Equal(0, Advertisement.shown);
        Assert.Equal(5, PlayerPrefs.GetInt("unityAd"));
        Advertisement.Initialize("game", false);
        Host.Run(0.02f);
        Assert.Equal(1, Advertisement.shown);
    }

    [Fact]
    public void MissionFailedButtonsLeaveForTheMenus()
    {
        // Both buttons load their scene within the call, with no frame run.
        Add<Missionfail>().button();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Add<Missionfail>().button2();
        Assert.Equal("Selection", Application.loadedLevelName);
    }

    [Fact]
    public void SecondAdScreenShowsAUnityAdOnceReady()
    {
        Add<unityshow2>();
        // Nothing shows until Advertisement is initialised, and the next frame then shows exactly
        // one ad.
        Host.Run(0.1f);
        Assert.Equal(0, Advertisement.shown);
        Advertisement.Initialize("game", false);
        Host.Run(0.02f);
        Assert.Equal(1, Advertisement.shown);
    }
}
