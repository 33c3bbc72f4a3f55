/*
 * Plays the stacking game, BuccaneerGame, with Play taps and reads its private mStacks and mRow by
 * reflection. Tap turns an object's world position into top-left screen pixels, Move taps a domino
 * and then a stack, and OpenGame opens the game straight from Menus. Plan gives the four dominoes
 * for stack v, so a full game is seven plans, one per stack. Tests cover a won game with its
 * scores, picking and sending back, reset, save and resume, and the stack rules.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The stacking game, from the game chooser to a won game, and the stack rules it rests on.</summary>
public class StacksTests
{
    /// <summary>
    /// Only non-public instance fields are looked up here.
    /// </summary>
    static object Field(string name) => typeof(BuccaneerGame).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Game);
    static BuccaneerGame Game => Play.Find<BuccaneerGame>();
    static DominoStack[] Stacks => (DominoStack[])Field("mStacks");
    /// <summary>
    /// Empty row slots stay null, so two arrays compare slot by slot.
    /// </summary>
    static string[] RowNames => ((GameObject[])Field("mRow")).Select(d => d?.name).ToArray();

    static void Tap(GameObject go)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
        // Invariant formatting keeps '.' as the decimal point whatever the culture.
        Play.Do(FormattableString.Invariant($"tap {p.x} {Screen.height - p.y}"));
    }

    static void Move(string domino, int stack)
    {
        Tap(GameObject.Find(domino));
        Tap(Stacks[stack].gameObject);
    }

    static void OpenGame(bool keepPrefs = false)
    {
        Play.Start(keepPrefs);
        Play.Find<Menus>().ShowBuccaneerGame();
        Play.Do("wait 2.5");
    }

    /// <summary>The winning plan: on the double vv, the dominoes (v, v+1), (v, v+2), (v, v+3), mod 7.</summary>
    static string[] Plan(int v) =>
        new[] { 0, 1, 2, 3 }.Select(d => (v + d) % 7).Select(w => Math.Min(v, w) + "" + Math.Max(v, w)).ToArray();

    [Fact]
    public void APlayerBuildsTheSevenStacksFromTheScreensAndEntersTheTable()
    {
        Play.Start();
        foreach (string step in new[] { "wait 7", "click Play", "wait 2.5", "click Domino Stacks", "wait 2.5" }) Play.Do(step);
        // Seven stacks times four dominoes gives 28 moves, stack 0's four first.
        var moves = Enumerable.Range(0, 7).SelectMany(v => Plan(v).Select(d => (d, v))).ToList();
        foreach (var (d, v) in moves.Take(4)) Move(d, v);
        Assert.Equal("0", Stacks[0].transform.FindChild("ScoreAbyss").GetComponent<PackedSprite>().GetCurAnim().mName);
        Play.Do("click MENU");
        // The second MENU click leaves the bar again, and the game has been saved under Guest's
        // stacks key.
        Play.Do("click MENU");
        string saveKey = "Guest" + Values.StacksStateKeySuffix();
        Assert.True(PlayerPrefs.HasKey(saveKey));

        foreach (var (d, v) in moves.Skip(4).SkipLast(1)) Move(d, v);
        Assert.False(Menus.mGUIComplete);
        Play.Do("wait 700"); // 11:40 on the clock: between the default rows of 10:00 and 12:00
        Move(moves[^1].d, moves[^1].v);

        Assert.All(Stacks, s => Assert.True(s.IsComplete()));
        Assert.True(Menus.mGUIComplete);
        Assert.NotNull(Play.Find<Fireworks>());
        Play.Do("frames 1");
        Assert.True(Play.Shows("FinishedBackground"));
        // The won time enters row 1, so the default 12:00 row (720 s) moves down to row 2.
        Assert.Equal("Guest", PlayerPrefs.GetString(StaticStrings.KEY_STINGRAYS_PLAYER + 1));
        Assert.InRange(PlayerPrefs.GetInt(StaticStrings.KEY_STINGRAYS_TIME + 1), 700, 719);
        Assert.Equal(new[] { 600, 720, 840, 1560 }, new[] { 0, 2, 3, 9 }.Select(r => PlayerPrefs.GetInt(StaticStrings.KEY_STINGRAYS_TIME + r)));
        // Winning removes the saved game.
        Assert.False(PlayerPrefs.HasKey(saveKey));
    }

    [Fact]
    public void ResetTakesBackMovesAndAClickElsewhereSendsAPickedDominoBack()
    {
        OpenGame();
        string[] row = RowNames;
        GameObject a = GameObject.Find(row[5]);
        Vector3 home = a.transform.position;

        Tap(a);
        Assert.Same(a, Game.PendingMove);
        // A tap on an empty spot sends the picked domino back to its row slot, position and
        // colour.
        Play.Do("tap 80 200");
        Play.Do("frames 1");
        Assert.Null(Game.PendingMove);
        Assert.Equal(row, RowNames);
        Assert.Equal(home, a.transform.position);
        Assert.Equal(Game.textColorDefault, a.GetComponent<PackedSprite>().color);

        Move(row[5], 0);
        Tap(Stacks[0].gameObject);
        Tap(Stacks[0].gameObject); // back on the stack it came from
        Play.Do("frames 1");
        Assert.Same(a, Stacks[0].GetTop());
        Assert.Equal(1, Stacks[0].GetNumDominoes());

        // row[5] is now on stack 0, so Find by its name moves it from there to stack 1.
        Move(row[5], 1); // takes the top of stack 0 to stack 1
        Assert.Same(a, Stacks[1].GetTop());
        Play.Do("click MENU");
        // Each RESET takes back one move: first the move to stack 1, then the one onto stack 0.
        Play.Do("click RESET");
        Assert.Same(a, Stacks[0].GetTop());
        Assert.Equal(0, Stacks[1].GetNumDominoes());
        Play.Do("click RESET");
        Assert.Equal(0, Stacks[0].GetNumDominoes());
        Assert.Equal(row, RowNames);
        Assert.Equal(home, a.transform.position);
    }

    [Fact]
    public void MenuSavesTheGameAndTheNextStartResumesIt()
    {
        OpenGame();
        foreach (string d in Plan(0)) Move(d, 0);
        Move("11", 1);
        Move("12", 1);
        string[] row = RowNames;
        string[] stacks = Stacks.Select(s => s.ToJson()).ToArray();
        Tap(GameObject.Find("13")); // held when the game is saved
        Play.Do("click MENU");

        // keepPrefs lets the second start find what the MENU click saved.
        OpenGame(keepPrefs: true);
        Assert.Equal(row, RowNames);
        Assert.Equal(stacks, Stacks.Select(s => s.ToJson()));
        Assert.True(Stacks[0].IsComplete());
        Assert.False(Stacks[1].IsComplete());
    }

    [Theory]
    [InlineData("33 03 34 36", true)]      // the number on either half
    [InlineData("33 34 35", false)]        // three
    [InlineData("33 34 35 36 03", false)]  // five
    [InlineData("34 33 35 36", false)]     // the bottom is no double
    [InlineData("33 34 35 56", false)]     // one lacks the number
    public void AStackClampsOnlyOnADoubleWithThreeDominoesCarryingItsNumber(string dominoes, bool clamp)
    {
        OpenGame();
        DominoStack stack = Stacks[0];
        // Dominoes are added bottom to top as bare objects that carry only a name.
        foreach (string d in dominoes.Split(' ')) stack.Add(new GameObject(d));
        Assert.Equal(clamp, stack.IsComplete());
    }

    [Fact]
    public void AStackIsWrittenAsAJsonArrayOfItsNamesInOrder()
    {
        OpenGame();
        DominoStack stack = Stacks[0];
        // An empty stack is written as an empty array.
        Assert.Equal("[]", stack.ToJson());
        foreach (string d in new[] { "33", "03", "34" }) stack.Add(new GameObject(d));
        Assert.Equal("[\"33\",\"03\",\"34\"]", stack.ToJson());
    }
}
