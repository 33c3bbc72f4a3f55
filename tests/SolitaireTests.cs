/*
 * Plays the solitaire game through Play and reads its private state by reflection. Field fetches
 * an instance field by name; Cell turns a tile's world position into the top-left screen pixels
 * that Play's drag and tap take; Solution recovers the dealt dominoes by grouping the 12×9 cells
 * of mTileList by the object that owns them; Place drags between a domino's two cells. OpenLevel
 * writes the level pref and opens the game straight from Menus, skipping the choosers. The helpers
 * are internal so that SolitaireMenuTests can import them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The solitaire game, from the level chooser to a finished level, and the rules it rests on.</summary>
public class SolitaireTests
{
    /// <summary>
    /// Reads public or non-public instance fields; for an unknown name GetField returns null and
    /// the call throws.
    /// </summary>
    internal static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

    internal static SolitaireGame Game => Play.Find<SolitaireGame>();

    /// <summary>Where a board cell shows on the screen, in the host's top-left pixels.</summary>
    internal static string Cell(int x, int y)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(((GameObject[,])Field(Game, "mTiles"))[x, y].transform.position);
        // Unity's screen y counts up from the bottom, so it is flipped with Screen.height.
        return p.x + " " + (Screen.height - p.y);
    }

    /// <summary>The level's dominoes as the game dealt them: pairs of cells holding the same index domino.</summary>
    internal static List<(int x1, int y1, int x2, int y2)> Solution()
    {
        var owners = (GameObject[,])Field(Game, "mTileList");
        var cells = new Dictionary<GameObject, List<(int, int)>>();
        // Rows are scanned top to bottom and cells left to right, so each owner's cells are
        // collected in that order.
        for (int y = 0; y < 9; y++)
            for (int x = 0; x < 12; x++)
                if (owners[x, y] != null)
                {
                    if (!cells.ContainsKey(owners[x, y])) cells[owners[x, y]] = new List<(int, int)>();
                    cells[owners[x, y]].Add((x, y));
                }
        // Takes the first two cells of each owner, so the first half is the upper, or else the
        // left, one.
        return cells.Values.Select(c => (c[0].Item1, c[0].Item2, c[1].Item1, c[1].Item2)).ToList();
    }

    internal static void Place((int x1, int y1, int x2, int y2) d) => Play.Do("drag " + Cell(d.x1, d.y1) + " " + Cell(d.x2, d.y2));

    internal static ArrayList Hinges => (ArrayList)Field(Game, "mHinges");

    internal static Color ColourAt(int x, int y) => ((GameObject[,])Field(Game, "mTiles"))[x, y].GetComponent<PackedSprite>().color;

    /// <summary>Opens a level straight from the menus, as LevelSelect's Play does.</summary>
    internal static void OpenLevel(int level, bool keepPrefs = false)
    {
        Play.Start(keepPrefs);
        // Written before ShowSolitaireGame, so the game reads it as it starts; the value is the
        // 0-based level index.
        PlayerPrefs.SetInt(Globals.LEVEL, level);
        Play.Find<Menus>().ShowSolitaireGame();
        Play.Do("wait 2.5");
    }

    [Fact]
    public void APlayerChoosesALevelPlaysItToTheEndAndSeesTheBestTime()
    {
        Play.Start();
        foreach (string step in new[] { "wait 7", "click Play", "wait 2.5", "click Solitaire", "wait 2.5" }) Play.Do(step);
        // Two taps within 0.5 s open the level, and the pref then reads 5 for level 6, which is
        // 0-based.
        Play.Do("tap 736 397"); // level 6; a second click within 0.5 s starts it
        Play.Do("tap 736 397");
        Play.Do("wait 2.5");
        Assert.Equal(5, PlayerPrefs.GetInt(SolitaireGame.PREF_PLAYER_CURRENT_LEVEL));

        var solution = Solution();
        // 28 is the size of a full double-six set.
        Assert.Equal(28, solution.Count);
        Place(solution[0]);
        Assert.Single(Hinges);
        Assert.Equal(Game.textColorDominoDone, ColourAt(solution[0].x1, solution[0].y1));
        Assert.Equal(Game.textColorDominoDone, ColourAt(solution[0].x2, solution[0].y2));
        var hinge = ((GameObject)Hinges[0]).GetComponent<Hinge>();
        // The domino's sprite is named smaller dot first, e.g. dots 5 and 2 give "25".
        string name = Math.Min(hinge.GetDot1(), hinge.GetDot2()) + "" + Math.Max(hinge.GetDot1(), hinge.GetDot2());
        Assert.Equal(Game.textColorDominoDone, GameObject.Find(name).GetComponent<PackedSprite>().color);

        foreach (var d in solution.Skip(1)) Place(d);
        Assert.True(Menus.mGUIComplete);
        Assert.True(Play.Find<Fireworks>());
        Assert.True(Play.Shows("Next"));
        // Best time and completion keys use the 1-based level, 6 here.
        string key = "Guest" + Values.LevelKeyInfix() + 6;
        Assert.True(PlayerPrefs.HasKey(key + Values.BestTimeKeySuffix()));
        Assert.Equal(1, PlayerPrefs.GetInt(key + Values.CompletedKeySuffix()));

        // Menu after the win, Yes to confirm, then back through the choosers to see the new best
        // time.
        foreach (string step in new[] { "click Menu", "wait 0.5", "click Yes", "wait 2.5", "click Play", "wait 2.5", "click Solitaire", "wait 2.5" }) Play.Do(step);
        Assert.Contains(GUI.LastFrame, r => r.Text.StartsWith("Best 00:"));
    }
    [Fact]
    public void ALevelWithoutFiftySixCellsIsRefusedAndNoBoardIsBuilt()
    {
        // All resources are copied to a fresh temp folder so one level file can be overwritten
        // there; Resources.Root is put back in finally.
        string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "domino-res-" + Guid.NewGuid());
        string original = Resources.Root;
        foreach (string f in System.IO.Directory.GetFiles(original, "*", System.IO.SearchOption.AllDirectories))
        {
            string target = System.IO.Path.Combine(root, System.IO.Path.GetRelativePath(original, f));
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
            System.IO.File.Copy(f, target);
        }
        // Nine rows of twelve characters, six of each kind, give 54 of either kind, not the 56 a
        // full deal needs.
        System.IO.File.WriteAllText(System.IO.Path.Combine(root, "levels", "lvl001.txt"), string.Concat(Enumerable.Repeat("XXXXXX......\n", 9)));
        Resources.Root = root;
        try
        {
            OpenLevel(0);
            Assert.Empty(((GameObject[,])Field(Game, "mTiles")).Cast<GameObject>().Where(t => t != null));
            // The refused level builds no tile and leaves the game state at 0.
            Assert.Equal(0, (int)Field(Game, "mGameState"));
        }
        finally { Resources.Root = original; }
    }

    [Fact]
    public void EveryLevelIsDealtAsTheTwentyEightDominoesOnce()
    {
        OpenLevel(0);
        for (int level = 0; level < SolitaireGame.MAX_LEVELS; level++)
        {
            typeof(SolitaireGame).GetField("mPlayerLevel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Game, level);
            // Setting the level and then state 1 before a frame is what lets the loop deal every
            // level inside one game.
            typeof(SolitaireGame).GetField("mGameState", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Game, 1);
            Engine.Frame();
            var map = (byte[,])Field(Game, "mMap");
            var dominoes = Solution().Select(d =>
            {
                // The two halves must be side by side: their distance in x plus y is exactly 1.
                Assert.Equal(1, Math.Abs(d.x1 - d.x2) + Math.Abs(d.y1 - d.y2));
                int a = map[d.x1, d.y1], b = map[d.x2, d.y2];
                return Math.Min(a, b) + "" + Math.Max(a, b);
            }).ToList();
            // Dot pairs are ordered min-max, so 28 distinct pairs means each domino is dealt once,
            // and 56 cells under 7 means each cell holds a dot value 0–6.
            Assert.Equal(28, dominoes.Distinct().Count());
            Assert.Equal(56, map.Cast<byte>().Count(c => c < 7));
        }
    }

    [Fact]
    public void ReplacingAndTakingOffADominoRemoveOnlyThatHinge()
    {
        OpenLevel(0);
        var solution = Solution();
        var tiles = (GameObject[,])Field(Game, "mTiles");
        var a = solution[0];
        // A neighbour of a's first cell, inside the 12×9 grid, with a tile and not a's other half;
        // the later drag from it overlaps a.
        var n = new[] { (a.x1 + 1, a.y1), (a.x1 - 1, a.y1), (a.x1, a.y1 + 1), (a.x1, a.y1 - 1) }
            .First(c => c.Item1 >= 0 && c.Item1 < 12 && c.Item2 >= 0 && c.Item2 < 9 && tiles[c.Item1, c.Item2] != null && c != (a.x2, a.y2));
        var map = (byte[,])Field(Game, "mMap");
        Func<int, int, int, int, (int, int)> dots = (x1, y1, x2, y2) => (Math.Min(map[x1, y1], map[x2, y2]), Math.Max(map[x1, y1], map[x2, y2]));
        // other must not touch n and must not carry the dots that n and a's first cell would form,
        // so the overlapping drag cannot clash with it.
        var other = solution.First(d => d != a && (d.x1, d.y1) != n && (d.x2, d.y2) != n
            && dots(d.x1, d.y1, d.x2, d.y2) != dots(n.Item1, n.Item2, a.x1, a.y1));
        Place(a);
        Place(other);
        GameObject b = (GameObject)Hinges[1];

        Play.Do("drag " + Cell(n.Item1, n.Item2) + " " + Cell(a.x1, a.y1));
        // Dragging over a's first cell replaces a: the count stays 2, b survives, and a's other
        // half goes back to the default colour.
        Assert.Equal(2, Hinges.Count);
        Assert.Contains(b, Hinges.Cast<GameObject>());
        Assert.Equal(Game.textColorDefault, ColourAt(a.x2, a.y2));

        // A drag that starts and ends on the same cell adds no hinge.
        Play.Do("drag " + Cell(a.x2, a.y2) + " " + Cell(a.x2, a.y2));
        Assert.Equal(2, Hinges.Count);

        Hinge hb = b.GetComponent<Hinge>();
        Vector3 p = Camera.main.WorldToScreenPoint(GameObject.Find(hb.GetDot1() + "" + hb.GetDot2()).transform.position);
        // Tapping b's domino sprite takes b off, leaving one hinge and resetting the colour of
        // other's cell.
        Play.Do("tap " + p.x + " " + (Screen.height - p.y));
        Assert.Single(Hinges);
        Assert.DoesNotContain(b, Hinges.Cast<GameObject>());
        Assert.Equal(Game.textColorDefault, ColourAt(other.x1, other.y1));
    }
    [Fact]
    public void NextAfterTheLastLevelWrapsToTheFirst()
    {
        OpenLevel(SolitaireGame.MAX_LEVELS - 1);
        // The typed cheat completes the last level so Next appears; it then wraps to level 0 with
        // a fresh deal.
        Play.Do("type dominowin");
        Play.Do("click Next");
        Play.Do("frames 2");
        Assert.Equal(0, (int)Field(Game, "mPlayerLevel"));
        Assert.Equal(28, Solution().Count);
        Assert.False(Menus.mGUIComplete);
    }

    [Fact]
    public void WithTheClockOnTheMenuBarShowsThePlayingTime()
    {
        Play.Start();
        PlayerPrefs.SetInt(SolitaireGame.PLAYER_SHOW_CLOCK, 1);
        Play.Find<Menus>().ShowSolitaireGame();
        Play.Do("wait 4");
        SpriteText clock = Play.Find<MenuUI>().clockLabel;
        Assert.True(clock.gameObject.active);
        // Either second is allowed, since the clock starts some time into the 4-second wait.
        Assert.Matches("^Time 00:0[23]$", clock.Text);
    }
}
