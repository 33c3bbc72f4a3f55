/*
 * Drives the solitaire game's in-game menu with the helpers imported from SolitaireTests:
 * OpenLevel, Solution, Place and Field. Board flattens the private map and Placed lists every
 * hinge's cells and dots, so the board and its placed dominoes can be compared as strings before
 * and after a save, a restart or a tile-set switch. Tests click the bar's buttons, answer the
 * confirmations and check the hinges, prefs and overlays left behind.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using static SolitaireTests;

/// <summary>In the solitaire game: the menu bar, its confirmations, the help overlay, tile sets, cheats, save and resume.</summary>
public class SolitaireMenuTests
{
    /// <summary>
    /// Cast&lt;byte&gt; walks the 2D array in row-major order, so equal strings mean equal maps.
    /// </summary>
    static string Board() => string.Join(",", ((byte[,])Field(Game, "mMap")).Cast<byte>());

    /// <summary>
    /// Each hinge becomes "fx,fy-tx,ty:d1d2", joined with ';' in list order, so order matters too.
    /// </summary>
    static string Placed() => string.Join(";", Hinges.Cast<GameObject>().Select(h => h.GetComponent<Hinge>())
        .Select(h => h.GetFromX() + "," + h.GetFromY() + "-" + h.GetToX() + "," + h.GetToY() + ":" + h.GetDot1() + h.GetDot2()));

    [Fact]
    public void AGameSavedFromTheMenuResumesWithTheSameBoardAndDominoes()
    {
        var culture = CultureInfo.CurrentCulture;
        // A culture with a comma decimal separator checks that saving and resuming survive it;
        // finally restores the culture even if the test fails.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE"); // writes 2,5 for 2.5
        try { SaveAndResume(); } finally { CultureInfo.CurrentCulture = culture; }
    }

    static void SaveAndResume()
    {
        OpenLevel(3);
        // Three correct dominoes, then a 2-second wait, so there is placed state and elapsed time
        // to carry over.
        foreach (var d in Solution().Take(3)) Place(d);
        Play.Do("wait 2");
        Play.Do("click MENU");
        string board = Board(), placed = Placed();

        // The second start asks for level 0 with prefs kept, yet the resumed game must be back on
        // level 3 with the same map and hinges.
        OpenLevel(0, keepPrefs: true);
        Assert.Equal(3, (int)Field(Game, "mPlayerLevel"));
        Assert.Equal(board, Board());
        Assert.Equal(placed, Placed());
        // The resumed start time keeps the 2 seconds already played.
        Assert.True(Time.time - Game.mPlayerStartTime >= 2f);
        Assert.Equal(Game.textColorDominoDone, ColourAt(Solution()[0].x1, Solution()[0].y1));
    }

    [Fact]
    public void TheMenuBarAsksBeforeItRestartsDealsANewBoardOrExits()
    {
        OpenLevel(0);
        foreach (var d in Solution().Take(2)) Place(d);
        string board = Board();
        Play.Do("click MENU");
        Play.Do("click NEW");
        Assert.True(Play.Shows("Are you sure? Choose No to return to the game."));
        // No leaves both hinges in place and closes the message box.
        Play.Do("click No");
        Assert.Equal(2, Hinges.Count);
        Assert.Null(Play.Find<MessageBox>());

        Play.Do("click RESET");
        // A confirmed RESET clears the hinges but keeps the same board.
        Play.Do("click Yes");
        Assert.Empty(Hinges);
        Assert.Equal(board, Board());

        Place(Solution()[0]);
        Play.Do("click NEW");
        Play.Do("click Yes");
        Play.Do("frames 2");
        Assert.Empty(Hinges);
        // After a confirmed NEW, Guest's restart pref reads empty.
        Assert.Equal("", PlayerPrefs.GetString("Guest" + SolitaireGame.PREF_PLAYER_RESTART));

        // Opens the menu directly, then checks all four of its entries are drawn.
        Game.ShowInGameMenu();
        Play.Do("frames 1");
        Assert.True(new[] { "Resume", "New Game", "Restart", "Exit" }.All(Play.Shows));
        Play.Do("click Exit");
        Play.Do("click Yes");
        Play.Do("wait 2.5");
        Assert.Null(Play.Find<SolitaireGame>());
        Assert.True(Play.Shows("Change Player"));
    }

    [Fact]
    public void TheTileSetSwitchRebuildsTheSameBoardWithItsDominoes()
    {
        OpenLevel(1);
        foreach (var d in Solution().Take(2)) Place(d);
        string board = Board(), placed = Placed();
        Play.Do("click MENU");
        Play.Do("click TILESET");
        Assert.Equal(Config.TILE_SET.EXTINCTION, Config.m_TileSet);
        Assert.Equal(board, Board());
        Assert.Equal(placed, Placed());
        // The tile under the first domino is rebuilt from the new set, so its name starts with
        // TileExtinction.
        Assert.StartsWith("TileExtinction", ((GameObject[,])Field(Game, "mTiles"))[Solution()[0].x1, Solution()[0].y1].name);

        // Typed cheats: the first switches the tile set to GRIM, the second marks the level
        // complete.
        Play.Do("type xxdominoskin");
        Assert.Equal(Config.TILE_SET.GRIM, Config.m_TileSet);
        Play.Do("type DominoWin");
        Assert.True(Menus.mGUIComplete);
    }

    [Fact]
    public void TheHelpOverlayBlocksTheBoardUntilItIsTakenAway()
    {
        OpenLevel(0);
        Play.Do("click HELP");
        Assert.True(GameObject.Find("SolitaireHelp"));
        Assert.True(GameObject.Find("UIHelpPanel"));
        // While help is up the fade backdrop is shown, and a drag onto the board adds no hinge.
        Assert.False(GameObject.Find(StaticStrings.BlackBehindFadeSwitch).GetComponent<PackedSprite>().hidden);
        Place(Solution()[0]);
        Assert.Empty(Hinges);
        Play.Do("wait 2");
        Assert.True(Game.overlayTimer >= 2f);

        Play.Do("click BACK");
        // After BACK the overlay needs about 1.5 s to go, then a drag places a domino again.
        Play.Do("wait 1.5");
        Assert.False(GameObject.Find("SolitaireHelp"));
        Assert.False(GameObject.Find("UIHelpPanel"));
        Assert.True(GameObject.Find(StaticStrings.BlackBehindFadeSwitch).GetComponent<PackedSprite>().hidden);
        Place(Solution()[0]);
        Assert.Single(Hinges);
    }
}
