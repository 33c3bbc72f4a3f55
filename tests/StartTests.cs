/*
 * Starts the game, issues a wait command, then asserts that each main menu label is shown.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void TheMainMenuIsDrawnWithItsLocaleTexts()
    {
        Play.Start();
        Play.Do("wait 7");
        // Each label doubles as its assertion's failure message, so a failure names the missing
        // one.
        foreach (string text in new[] { "Play", "Options", "Help", "High Scores", "Quit", "Change Player", "Player: Guest" })
            Assert.True(Play.Shows(text), text);
    }
}
