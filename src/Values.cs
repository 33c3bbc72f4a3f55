/// <summary>
/// Plain values the scripts ask for by name: keys, messages, names and JSON punctuation. Keys that
/// name the same data as another class return that class's string.
/// </summary>
public class Values
{
	// Player keys
	public static string CurrentPlayerKey() { return Globals.NICKNAME_1; }
	public static string PlayerListKey() { return "Player"; }
	public static string SolitaireStateKeySuffix() { return "_SolitaireState"; }
	public static string StacksStateKeySuffix() { return "_StacksState"; }
	public static string LevelKeyInfix() { return LevelSelect.LevelKeyInfix; }
	public static string BestTimeKeySuffix() { return LevelSelect.BestTimeKeySuffix; }
	public static string CompletedKeySuffix() { return LevelSelect.CompletedKeySuffix; }

	// Config
	public static string ConfigKey() { return "Config"; }
	public static string ConfigFolderName() { return "/Norvitia/DominoSolitaire/"; }
	public static string ConfigErrorMessage() { return "Config could not be read, defaults are used: "; }
	public static string PathSeparator() { return "/"; }
	public static string AltPathSeparator() { return "\\"; }

	// Change Player
	public static string NameFieldName() { return "PlayerName"; }
	public static string ReturnChar() { return "\n"; }

	// Credits
	public static string CreditsPrefix() { return "Made by "; }
	public static string CreditsText() { return Globals.Game_Title + Globals.NewLine + "Version " + Globals.GameRelease; }

	// Domino stacks
	public static string CounterName() { return "Counter"; }
	public static string ClampAnimation() { return "clamp"; }
	public static string NoScoreAnimation() { return "none"; }
	public static string MissingCounterMessage() { return "DominoStack: no counter sprite"; }
	public static string MissingScoreMessage() { return "DominoStack: no score sprite"; }

	// JSON
	public static string JsonOpen() { return "["; }
	public static string JsonClose() { return "]"; }
	public static string JsonQuote() { return "\""; }
	public static string JsonSeparator() { return ","; }
}
