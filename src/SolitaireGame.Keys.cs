using System;

/// <summary>
/// The PlayerPrefs keys and cheat codes of the solitaire game, and the time the help overlay was
/// up. The keys are the ones the other screens use for the same data.
/// </summary>
public partial class SolitaireGame {
	public const String PREF_PLAYER_CURRENT_LEVEL = Globals.LEVEL;
	public const String PLAYER_SHOW_CLOCK = "ShowClock";
	public const String GUID = Globals.NICKNAME_1;
	public static readonly String PREF_PLAYER_RESTART = Values.SolitaireStateKeySuffix();
	public const String PREF_PLAYER_COMPLETE_TIME_BASE = LevelSelect.LevelKeyInfix;
	public const String PREF_PLAYER_COMPLETE_TIME_SUFFIX = LevelSelect.BestTimeKeySuffix;
	public const String PREF_PLAYER_COMPLETE_INDICATOR = LevelSelect.CompletedKeySuffix;
	
	// Typed on the keyboard; matched against lower-cased input
	const String WIN_LEVEL = "dominowin";
	const String NEXT_TILE_SET = "dominoskin";
	
	public Single overlayTimer;
}
