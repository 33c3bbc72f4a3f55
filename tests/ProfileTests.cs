/*
 * Drives the Change Player screen through Play's scripted clicks, typing and waits, then checks
 * the listed names, the current player and each player's PlayerPrefs keys. Players writes the
 * saved list and current player after Play.Start and before the seven-second wait, so the menu
 * reads them when it comes up. Go clicks and waits long enough for a screen change, while Do waits
 * one frame for clicks that stay on the same screen. Listed reads the names back from the last GUI
 * frame, and Keys names the four progress keys a player owns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Player profiles, through the Change Player screen.</summary>
public class ProfileTests
{
    /// <summary>
    /// The screen's own buttons are drawn as toggles just like the player names, so Listed drops
    /// these labels and keeps only the names.
    /// </summary>
    static readonly string[] Options = { "New", "Delete", "Rename", "Select" };

    /// <summary>Starts with these players saved, the first one current, and opens Change Player.</summary>
    static void Players(params string[] names)
    {
        Play.Start();
        // names[0] becomes the current player, so at least one name must be passed.
        PlayerPrefs.SetString(Values.CurrentPlayerKey(), names[0]);
        // Each list entry goes under the list key with its index appended, e.g. "Ann" and "Bob" go
        // to key+0 and key+1.
        for (int i = 0; i < names.Length; i++) PlayerPrefs.SetString(Values.PlayerListKey() + i, names[i]);
        // Waits out the intro so that the main menu is up before Change Player is clicked.
        Play.Do("wait 7");
        Go("Change Player");
    }

    static void Go(string button)
    {
        Play.Do("click " + button);
        // 2.5 seconds covers the fade to the next screen; Do below waits only one frame because
        // its clicks stay on the same screen.
        Play.Do("wait 2.5");
    }

    static void Do(string click)
    {
        Play.Do("click " + click);
        Play.Do("frames 1");
    }

    /// <summary>
    /// Row texts come back in the order the last frame drew them, so tests can compare whole
    /// arrays.
    /// </summary>
    static string[] Listed() =>
        GUI.LastFrame.Where(r => r.Kind == "toggle" && !Options.Contains(r.Text)).Select(r => r.Text).ToArray();

    /// <summary>
    /// Order is fixed and tests index into it: solitaire state, stacks state, then level 7's best
    /// time and completed flag.
    /// </summary>
    static string[] Keys(string player) =>
        new[] { player + Values.SolitaireStateKeySuffix(), player + Values.StacksStateKeySuffix() }
            .Concat(new[] { Values.BestTimeKeySuffix(), Values.CompletedKeySuffix() }.Select(s => player + Values.LevelKeyInfix() + 7 + s)).ToArray();

    [Fact]
    public void ANewPlayerBecomesCurrentAndACaseOnlyClashIsRefused()
    {
        Play.Start();
        Play.Do("wait 7");
        Go("Change Player");
        Do("New");
        Play.Do("type Ann\\n");
        Do("New");
        // OK with nothing typed, followed by "aNN", which clashes with Ann only by case, must add
        // nobody; Cancel then closes the dialog.
        Do("OK");
        Play.Do("type aNN\\n");
        Do("Cancel");
        // Guest is already listed on a fresh start, ahead of the new player.
        Assert.Equal(new[] { "Guest", "Ann" }, Listed());
        Go("Select");
        Assert.True(Play.Shows("Player: Ann"));
        Assert.Equal("Ann", PlayerPrefs.GetString(Values.CurrentPlayerKey()));
    }

    [Fact]
    public void ARenamedPlayerKeepsTheirProgressAndAnEmptyOrTakenNameIsRefused()
    {
        Players("Ann", "Bob");
        string[] ann = Keys("Ann");
        // Gives Ann a value under each of her four keys so the rename can be checked to carry all
        // of them over.
        PlayerPrefs.SetString(ann[0], "{}");
        PlayerPrefs.SetString(ann[1], "[]");
        PlayerPrefs.SetInt(ann[2], 125);
        PlayerPrefs.SetInt(ann[3], 1);
        Do("Rename");
        // Three backspaces clear "Ann" and "bob" clashes with Bob by case, so it is refused and
        // "bob" stays in the field; the next line clears those three letters and submits an empty
        // name.
        Play.Do("type \\b\\b\\bbob\\n");
        Play.Do("type \\b\\b\\b\\n");
        Play.Do("type Zed\\n");
        Play.Do("frames 1");
        Assert.Equal(new[] { "Zed", "Bob" }, Listed());
        // Passing the key as the message names the key that survived if the check fails.
        Assert.All(ann, k => Assert.False(PlayerPrefs.HasKey(k), k));
        string[] zed = Keys("Zed");
        Assert.Equal(new[] { "{}", "[]" }, zed.Take(2).Select(PlayerPrefs.GetString));
        Assert.Equal(new[] { 125, 1 }, zed.Skip(2).Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void RenameWithNoPlayerPickedLeavesTheNextPickAlone()
    {
        Play.Start();
        // Cid is current but not in the list, so no entry is picked when Rename is clicked.
        PlayerPrefs.SetString(Values.CurrentPlayerKey(), "Cid");
        PlayerPrefs.SetString(Values.PlayerListKey() + 0, "Ann");
        Play.Do("wait 7");
        Go("Change Player");
        Do("Rename");
        Do("Ann");
        Assert.False(Play.Shows(Play.Find<Menus>().GetLocale().getString(59)));
    }

    [Fact]
    public void DeletingAPlayerRemovesOnlyTheirKeysAndEndsTheListAfterTheLastName()
    {
        Players("Ann", "Bob", "Cid");
        // Both players get every key so the delete can be shown to remove Bob's and leave Ann's.
        foreach (string key in Keys("Ann").Concat(Keys("Bob"))) PlayerPrefs.SetInt(key, 1);
        Do("Bob");
        Do("Delete");
        Do("OK");
        Assert.All(Keys("Bob"), k => Assert.False(PlayerPrefs.HasKey(k), k));
        Assert.All(Keys("Ann"), k => Assert.True(PlayerPrefs.HasKey(k), k));

        Go("Select");
        // With Bob gone from index 1 of three, Cid moves down to key+1 and key+2 reads empty,
        // which ends the list.
        Assert.Equal("Cid", PlayerPrefs.GetString(Values.PlayerListKey() + 1));
        Assert.Equal("", PlayerPrefs.GetString(Values.PlayerListKey() + 2));
        Go("Change Player");
        Assert.Equal(new[] { "Ann", "Cid" }, Listed());
    }

    [Fact]
    public void TheLastPlayerCannotBeDeleted()
    {
        Players("Ann");
        // The message is read before the click so it can be checked both while shown and after OK.
        string message = Play.Find<Menus>().GetLocale().getString(48);
        Do("Delete");
        Assert.True(Play.Shows(message));
        Do("OK");
        Assert.Equal(new[] { "Ann" }, Listed());
        Assert.False(Play.Shows(message));
    }

    [Fact]
    public void EachPlayerHasTheirOwnBestTimes()
    {
        Players("Ann", "Bob");
        // 125 seconds is 2 minutes 5 seconds, hence "Best 02:05" on the level chooser.
        PlayerPrefs.SetInt("Ann" + Values.LevelKeyInfix() + 1 + Values.BestTimeKeySuffix(), 125);
        Go("Select");
        Go("Play");
        Go("Solitaire");
        Assert.True(Play.Shows("Best 02:05"));

        Go("Back");
        Go("Back");
        Go("Change Player");
        Do("Bob");
        Go("Select");
        Go("Play");
        Go("Solitaire");
        Assert.NotNull(Play.Find<LevelSelect>());
        // Bob has no best time stored, so no row on his chooser may start with "Best".
        Assert.DoesNotContain(GUI.LastFrame, r => r.Text.StartsWith("Best"));
    }
}
