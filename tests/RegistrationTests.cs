/*
 * Checks how the build type changes quitting, saving and the buy button when no key is stored.
 * Start sets Globals.CurrentBuild after Play.Start; only for the A build does it clear
 * Menus.initialised, shorten the loading timer and reload the main menu, so the scene's Awake runs
 * again with the new build. The tests then send quit commands, clicks and frames and inspect
 * Engine, PlayerPrefs and the loaded level.
 */
using UnityEngine;
using Xunit;

/// <summary>The registration, buy and quit checks, with no key: none is made for them.</summary>
public class RegistrationTests
{
    /// <summary>Starts a fresh player (no key) on that build; the A build's Awake reads the build as the scene loads.</summary>
    static void Start(Globals.GAME_BUILD_TYPE build)
    {
        Play.Start();
        Globals.CurrentBuild = build;
        if (build != Globals.GAME_BUILD_TYPE.A) return;
        // Clearing this lets the reloaded menu run its first-time setup again for the A build.
        Menus.initialised = false;
        // A short wait lets the A-build test see the timer run out inside its bounded frame loop.
        Config.loadingTimerWait = 2f;
        Engine.LoadScene(Globals.MAIN_MENU);
        Engine.Frame();
    }

    static GameObject BuyButton() => Play.Find<Menus>().buyButton;

    [Theory]
    [InlineData("quit")]
    [InlineData("wait 7;click Quit;wait 2.5")]
    public void TheDemoWithoutAKeyCancelsTheQuitForTheNagScreen(string commands)
    {
        Start(Globals.GAME_BUILD_TYPE.DEMO);
        // Rows are split on ';' so one row can hold several commands: a bare quit, or a click on
        // Quit from the menu.
        foreach (string command in commands.Split(';')) Play.Do(command);
        Play.Do("frames 1");
        Assert.False(Engine.HasQuit);
        // The quit is turned into the nag screen, which records the game-scene menu as where it
        // was opened from.
        Assert.Equal(StaticStrings.GameSceneMenu, ScreenNag.LoadedFrom);
        Assert.Equal(Globals.MAIN_MENU, Application.loadedLevelName);
    }

    [Fact]
    public void TheBuyNowBuildQuitsFromTheMenuAndSaves()
    {
        Start(Globals.GAME_BUILD_TYPE.BUY_NOW);
        // No config is saved before the quit; the check after it shows the quit itself writes one.
        Assert.False(PlayerPrefs.HasKey(Values.ConfigKey()));
        Play.Do("wait 7");
        Play.Do("click Quit");
        Play.Do("wait 2.5");
        Assert.True(Engine.HasQuit);
        Assert.True(PlayerPrefs.HasKey(Values.ConfigKey()));
    }

    [Fact]
    public void TheABuildWithoutAKeyGoesThroughLoadingUntilItsTimerRunsOut()
    {
        Start(Globals.GAME_BUILD_TYPE.A);
        // Right after Start the A build sits in the Loading level, then moves to the main menu
        // within a second.
        Assert.Equal("Loading", Application.loadedLevelName);
        Play.Do("wait 1");
        Assert.Equal(Globals.MAIN_MENU, Application.loadedLevelName);
        Assert.NotNull(Menus.loadingTimer);
        Assert.False(Config.fadeToNextLevelDone);
        // At most 60 frames, stopping as soon as the timer is cleared, so the test cannot loop
        // forever.
        for (int i = 0; i < 60 && Menus.loadingTimer != null; i++) Engine.Frame();
        Assert.Null(Menus.loadingTimer);
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.True(Config.fadeToNextLevelDone);
        // When the timer runs out the game goes back to Loading with saving turned off.
        Assert.True(Menus.dontSave);
        Play.Do("wait 1");
        Assert.Equal(Globals.MAIN_MENU, Application.loadedLevelName);
        Assert.Null(Menus.loadingTimer);
    }

    [Theory]
    [InlineData(Globals.GAME_BUILD_TYPE.BUY_NOW, false)]
    [InlineData(Globals.GAME_BUILD_TYPE.A, true)]
    public void TheBuyButtonShowsOnlyInTheABuildWithoutAKey(Globals.GAME_BUILD_TYPE build, bool shown)
    {
        Start(build);
        Play.Do("frames 2");
        Assert.Equal(shown, BuyButton().active);
    }

    [Fact]
    public void BuyingInTheABuildLeavesFullScreenAndQuits()
    {
        Start(Globals.GAME_BUILD_TYPE.A);
        Play.Do("frames 2");
        Assert.True(Screen.fullScreen);
        // Clicks the button's UIButton directly; leaving full screen happens at once, while the
        // quit takes one more frame.
        BuyButton().GetComponent<UIButton>().Click();
        Assert.False(Screen.fullScreen);
        Play.Do("frames 1");
        Assert.True(Engine.HasQuit);
    }
}
