/*
 * Walks the menu screens with Play's clicks and waits, then checks which screen components exist
 * or which labels were drawn. MainMenu waits out the seven-second intro, and Go clicks and then
 * waits 2.5 seconds for the fade to the next screen. The tests cover the intro logos, the game and
 * level choosers, settings storage, pause and the debug overlay, fade timing and the high-score
 * table.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The screens around the games, through Menus as the host's scene joins it.</summary>
public class ScreenTests
{
    static void MainMenu()
    {
        Play.Start();
        Play.Do("wait 7");
    }

    static void Go(string button)
    {
        Play.Do("click " + button);
        Play.Do("wait 2.5");
    }

    [Fact]
    public void TheIntroShowsBothLogosThenTheMainMenu()
    {
        Play.Start();
        // At 1 s the first logo shows, by 3 s only the second one, and by 7 s the main menu.
        Play.Do("wait 1");
        Assert.True(Play.Shows("NorvitiaLogo"));
        Play.Do("wait 2");
        Assert.True(Play.Shows("mrLogo"));
        Assert.False(Play.Shows("NorvitiaLogo") || Play.Shows("Play"));
        Play.Do("wait 4");
        Assert.True(Play.Shows("Play"));
    }

    [Fact]
    public void SolitaireLeadsToTheLevelChooserAndBackToTheGameChooser()
    {
        MainMenu();
        Go("Play");
        Go("Solitaire");
        Assert.NotNull(Play.Find<LevelSelect>());
        Assert.True(Play.Shows("Play") && Play.Shows("Back"));
        Go("Back");
        Assert.Null(Play.Find<LevelSelect>());
        Assert.True(Play.Shows("Choose a Game"));
    }

    [Fact]
    public void SettingsStoreEachChangeAndBackSavesTheConfig()
    {
        MainMenu();
        Go("Options");
        // Taps 80% across the sound slider at its vertical middle, which must store 0.8 to two
        // decimal places.
        Rect sound = GUI.LastFrame.Where(r => r.Kind == "slider").ElementAt(1).Rect; // music, then sound
        Play.Do($"tap {sound.x + sound.width * 0.8f} {sound.y + sound.height / 2}");
        float volume = PlayerPrefs.GetFloat("SoundVolume");
        Assert.Equal(0.8f, volume, 2);
        Menus m = Play.Find<Menus>();
        // Every effect clip on Menus takes the stored sound volume at once.
        Assert.All(new[] { m.audioBeep, m.audioClick, m.audioBigClick, m.audioApplause }, a => Assert.Equal(volume, a.volume));
        Play.Do("click Show Clock");
        Assert.Equal(1, PlayerPrefs.GetInt(SolitaireGame.PLAYER_SHOW_CLOCK));

        Go("Credits");
        Assert.NotNull(Play.Find<Credits>());
        Go("OK");
        Assert.NotNull(Play.Find<Settings>());

        // No config exists until Back is clicked from the settings screen.
        Assert.False(PlayerPrefs.HasKey(Values.ConfigKey()));
        Go("Back");
        Assert.True(PlayerPrefs.HasKey(Values.ConfigKey()));
        Assert.NotNull(Play.Find<MainMenu>());
    }

    [Fact]
    public void PauseAndTheDebugOverlayComeAndGo()
    {
        Play.Start();
        // paused looks for any SpriteText reading PAUSED; fps looks for a label at the top-left
        // origin whose text is a whole number.
        bool paused() => Engine.Find<SpriteText>().Any(t => t.Text == "PAUSED");
        bool fps() => GUI.LastFrame.Any(r => r.Kind == "label" && r.Rect.x == 0 && r.Rect.y == 0 && int.TryParse(r.Text, out _));
        Play.Do("pause on");
        Assert.True(paused());
        Play.Do("pause off");
        Assert.False(paused());

        // The same key combination turns the overlay on and then off again.
        Play.Do("key ctrl shift F1");
        Play.Do("frames 1");
        Assert.True(fps());
        Play.Do("key ctrl shift F1");
        Play.Do("frames 1");
        Assert.False(fps());
    }

    [Fact]
    public void TheNextScreenComesAtFullCoverAndTakesClicksAfterTheFadeIn()
    {
        MainMenu();
        Play.Do("click Options");
        // After 25 frames the old screen is still up; by 35 frames it has been swapped for
        // Settings.
        Play.Do("frames 25");
        Assert.NotNull(Play.Find<MainMenu>());
        Assert.Null(Play.Find<Settings>());
        Play.Do("frames 10");
        Assert.Null(Play.Find<MainMenu>());
        Assert.NotNull(Play.Find<Settings>());

        // This Back arrives while Settings is still fading in and does nothing; Go's 2.5-second
        // wait lets the next one go through.
        Go("Back"); // still fading in: ignored
        Assert.NotNull(Play.Find<Settings>());
        Go("Back");
        Assert.NotNull(Play.Find<MainMenu>());
    }

    [Fact]
    public void HighScoresShowTheDefaultTableWrittenOnlyOnce()
    {
        MainMenu();
        Go("High Scores");
        Assert.Contains(GUI.LastFrame, r => r.Kind == "label" && r.Text.Contains("10:00"));
        Go("OK");
        foreach (string key in new[] { StaticStrings.KEY_SOLITAIRE_TIME, StaticStrings.KEY_STINGRAYS_TIME })
            PlayerPrefs.SetInt(key + 0, 754);
        Go("High Scores");
        Assert.Contains(GUI.LastFrame, r => r.Kind == "label" && r.Text.Contains("12:34"));
        // Once rows are stored, the default 10:00 entries are not written over them again.
        Assert.DoesNotContain(GUI.LastFrame, r => r.Text.Contains("10:00"));
    }
}
