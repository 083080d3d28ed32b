/*
 * Drives the game's windows and timers from a fresh play in each test: the HUD at start, pause,
 * death and the lose window, the win window, rewarded and periodic ads, and the map button.
 * Play.Run moves time by calling Host.Frame in steps of 0.5 s. Each frame scales deltaTime by
 * Time.timeScale, so paused spans pass no game time. Scene loads are seen through
 * SceneManager.requested, and ads and links through console lines caught by Play.Printed.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayTests
{
    [Fact]
    public void TheSceneStartsThePlayAndShowsTheHud()
    {
        GameGUIController gui = Play.Start().Gui;

        Assert.True(gui.gameGUIWindow.gameObject.activeInHierarchy);
        Assert.Equal(100, gui.gameController.player.Health);
        // Cell IDs match their index, here 7 for the eighth cell.
        Assert.Equal(7, gui.backpackWindow.Cells[7].ID);
        Assert.Equal(WeatherStates.Sunny, gui.weatherController.weatherState);
    }

    [Fact]
    public void PauseShowsThePauseWindowAndResumeOrRestartEndIt()
    {
        GameGUIController gui = Play.Start().Gui;

        gui.PressPause();
        // Pausing sets timeScale to 0, shows the pause window and hides the HUD. Resuming reverses
        // all three.
        Assert.Equal(0, Time.timeScale);
        Assert.True(gui.pauseWindow.gameObject.activeSelf);
        Assert.Equal("Pause", gui.pauseWindow.LabelText.text);
        Assert.False(gui.gameGUIWindow.gameObject.activeSelf);

        gui.pauseWindow.PressResume();
        Assert.Equal(1, Time.timeScale);
        Assert.False(gui.pauseWindow.gameObject.activeSelf);
        Assert.True(gui.gameGUIWindow.gameObject.activeSelf);

        gui.PressPause();
        // Resetting to -1 makes the next check prove that PressRestart itself asked for scene 1.
        // Restart also brings timeScale back to 1 after the pause.
        SceneManager.requested = -1;
        gui.pauseWindow.PressRestart();
        Assert.Equal(1, SceneManager.requested);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DeathFiresOnceAndTheLoseWindowRestartsOrGoesToTheLevels()
    {
        GameGUIController gui = Play.Start().Gui;
        Player player = gui.gameController.player;
        int deaths = 0;
        player.IDieEvent += unit => deaths++;

        // From 100, the first -60 leaves 40 with no lose window. The second -60 brings health to 0
        // and fires IDieEvent, and the last -10 must not fire it again.
        player.AddHealth(-60);
        Assert.False(gui.loseWindow.gameObject.activeInHierarchy);
        player.AddHealth(-60);
        player.AddHealth(-10);
        Assert.Equal(0, player.Health);
        Assert.Equal(1, deaths);
        Assert.True(gui.loseWindow.gameObject.activeInHierarchy);
        Assert.False(gui.gameGUIWindow.gameObject.activeSelf);

        // Restart shows the loading window and requests scene 1. Going to the levels requests
        // scene 0.
        gui.loseWindow.PressRestart();
        Assert.True(gui.loseWindow.LoadingWindow.activeSelf);
        Assert.Equal(1, SceneManager.requested);
        gui.loseWindow.PressGoToChooseLevel();
        Assert.Equal(0, SceneManager.requested);
    }

    [Fact]
    public void GameCompleteOpensTheWinWindowWithItsButtons()
    {
        GameGUIController gui = Play.Start().Gui;

        gui.gameController.GameComplete();
        Assert.True(gui.winWindow.gameObject.activeInHierarchy);
        // Each press starts from -1, so each one is seen to request scene 0 by itself.
        SceneManager.requested = -1;
        gui.winWindow.PressGoToMainMenu();
        Assert.Equal(0, SceneManager.requested);
        SceneManager.requested = -1;
        gui.winWindow.PressGoToChooseLevel();
        Assert.Equal(0, SceneManager.requested);
        // The two link buttons are checked only through the OpenURL lines they print.
        string printed = Play.Printed(() => { gui.winWindow.PressRateUs(); gui.winWindow.PressMoreGames(); });
        Assert.Contains("OpenURL: market://details?id=", printed);
        Assert.Contains("OpenURL: market://search?q=pub:", printed);
    }

    [Fact]
    public void RewardedAdsGiveTheirRewardAndHideTheButtonsForThirtySecondsOfPlay()
    {
        GameGUIController gui = Play.Start().Gui;
        GameController game = gui.gameController;
        Player player = game.player;
        player.AddHealth(-50);
        player.AddSatiety(-50);
        player.AddRadiation(70);

        // A ready rewarded ad pauses the game and opens the price window with its message. It also
        // fills health to 100 and hides every ad button.
        game.PressWantAddHP();
        Assert.Equal(0, Time.timeScale);
        Assert.False(gui.gameGUIWindow.gameObject.activeSelf);
        Assert.Equal("YOU'VE GOT FULL HEALTH", gui.priceWindow.LabelText.text);
        Assert.Equal(100, player.Health);
        Assert.All(game.ButtonsADS, button => Assert.False(button.activeSelf));
        // Forty seconds of frames at timeScale 0 leave the buttons hidden, so their wait counts
        // only time that runs.
        Play.Run(40);
        Assert.All(game.ButtonsADS, button => Assert.False(button.activeSelf));

        gui.priceWindow.PressResume();
        Assert.Equal(1, Time.timeScale);
        Assert.True(gui.gameGUIWindow.gameObject.activeSelf);
        // After resuming, 29 s leave the buttons hidden, and 2 more, 31 s in all, show them again,
        // so the hide lasts 30 s of play.
        Play.Run(29);
        Assert.False(game.ButtonsADS[0].activeSelf);
        Play.Run(2);
        Assert.All(game.ButtonsADS, button => Assert.True(button.activeSelf));

        game.PressWantAddFood();
        Assert.Equal("YOU'VE GOT FULL FOOD", gui.priceWindow.LabelText.text);
        Assert.Equal(100, player.Satiety);
        game.PressWantAddEnergy();
        Assert.Equal("YOU'VE GOT EMPTY RADIATION", gui.priceWindow.LabelText.text);
        Assert.Equal(0, player.Radiation);
    }

    [Fact]
    public void WithNoRewardedAdReadyTheButtonsChangeNothing()
    {
        GameGUIController gui = Play.Start().Gui;
        gui.gameController.player.AddHealth(-50);
        // ready is static, so the finally restores it before later tests, which run one at a time.
        Advertisement.ready = false;
        try
        {
            gui.gameController.PressWantAddHP();
        }
        finally
        {
            Advertisement.ready = true;
        }
        // Health stays at 100 - 50 = 50, time keeps running, no price window opens and no button
        // hides.
        Assert.Equal(50, gui.gameController.player.Health);
        Assert.Equal(1, Time.timeScale);
        Assert.True(gui.gameGUIWindow.gameObject.activeSelf);
        Assert.False(gui.priceWindow.gameObject.activeSelf);
        Assert.True(gui.gameController.ButtonsADS[0].activeSelf);
    }

    [Fact]
    public void PeriodicAdsComeAfterTheWaitThenEachShowTimeOrAfterARequestedDelay()
    {
        Play.Start();
        Ads ads = Ads.instance;
        // The ads object is an instantiated prefab, hence the (Clone) name.
        Assert.Equal("ADS(Clone)", ads.gameObject.name);
        int Videos(string printed) => Regex.Matches(printed, "Advertisement.Show: video").Count;

        // The first video comes between 29 and 30 s of play. The next comes after 189 s but by 191
        // s, so between 159 and 161 s after the first.
        Assert.Equal(0, Videos(Play.Printed(() => Play.Run(29))));
        Assert.Equal(1, Videos(Play.Printed(() => Play.Run(1))));
        Assert.Equal(0, Videos(Play.Printed(() => Play.Run(159))));
        Assert.Equal(1, Videos(Play.Printed(() => Play.Run(2))));

        ads.ShowAds(5);
        // With time stopped, the requested 5 s delay still runs out: there is nothing by 4.5 s and
        // one video by 5.5 s.
        Time.timeScale = 0;
        Assert.Equal(0, Videos(Play.Printed(() => Play.Run(4.5f))));
        Assert.Equal(1, Videos(Play.Printed(() => Play.Run(1))));
        // The instance is still the same object after these shows.
        Assert.Same(ads, Ads.instance);
        Assert.Contains("Advertisment: Interstitial", Play.Printed(ads.ShowInterstitial));
        Assert.Contains("Advertisment: banner", Play.Printed(ads.ShowBanner));
    }

    [Fact]
    public void TheMapButtonOpensAndClosesTheMapInTurn()
    {
        GameGUIController gui = Play.Start().Gui;
        Map map = gui.gameController.map;
        HandWithGun hand = gui.gameController.player.weaponController.ActiveHand;

        // Two cycles check that the button toggles back and forth, not just once.
        for (int cycle = 0; cycle < 2; cycle++)
        {
            // Opening lowers the weapon and hides the HUD at once, but IsOpen turns true only
            // after the next frame.
            map.PressMapButton();
            Assert.False(hand.IsWeaponUp);
            Assert.False(gui.gameGUIWindow.gameObject.activeSelf);
            Assert.False(map.IsOpen);
            Host.Frame(0.1f);
            Assert.True(map.IsOpen);
            Assert.True(gui.mapWindow.gameObject.activeSelf);

            // Closing hides the map window at once, while IsOpen goes false and the weapon comes
            // up only after a frame.
            map.PressMapButton();
            Assert.False(gui.mapWindow.gameObject.activeSelf);
            Host.Frame(0.1f);
            Assert.False(map.IsOpen);
            Assert.True(hand.IsWeaponUp);
            Assert.True(gui.gameGUIWindow.gameObject.activeSelf);
        }
    }
}
