/// <summary>
/// Fixed strings the scripts share: keys, names, formats and URLs. Where another file already holds
/// a value, it is used from there.
/// </summary>
public class StaticStrings
{
	// Registration and store
	public const string A = "7";
	public const string Cut_VP_A0 = "DS";
	public const string Cut_VP_B3 = "";
	public const string Cut_BN_A1 = Globals.Game_BuyNow_Url;
	public const string Cut_OIURL_A1 = Globals.Game_Install_Url;
	public const string Cut_EG_A1 = "/../TrialEnded.html";
	public const string UnloadUnusedAssetsMessage = "Unloading unused assets.";
	public const string AssetsDatReceiptPath = "/Contents/_MASReceipt/receipt";
	public const string BundleVersion = Globals.GameRelease;
	public const string BundleIdentifier = Globals.Game_AppStore_Url;

	// Scenes
	public const string GameSceneMenu = Globals.MAIN_MENU;
	public const string NAGSCREEN_LEVEL = Globals.FolderScreenNag;

	// PlayerPrefs keys
	public const string KEY_SFX_VOLUME = "SoundVolume";
	public const string SETTINGS_FULL_SCREEN = "FullScreen";
	public const string KEY_WAS_RESTARTED = "WasRestarted";
	public const string KEY_WHICH_LANG = "WhichLanguage";
	public const string KEY_SOLITAIRE_PLAYER = "SolitaireScorePlayer";
	public const string KEY_SOLITAIRE_TIME = "SolitaireScoreTime";
	public const string KEY_STINGRAYS_PLAYER = "StingraysScorePlayer";
	public const string KEY_STINGRAYS_TIME = "StingraysScoreTime";

	// Help overlay: the panel, the backdrop behind it, the button texts and the methods invoked
	// after the panel moves
	public const string HelpPanel = "UIHelpPanel";
	public const string BlackBehindFadeSwitch = "BlackBehindFade";
	public const string HelpText = "HELP";
	public const string BackText = "BACK";
	public const string FinishedAnimatingMethod = "FinishedAnimating";
	public const string HideHelpMessagesMethod = "HideHelpMessages";

	// Component type names looked up by GetComponent, and their lower-case forms
	public const string SpriteTextComponent = "SpriteText";
	public const string UIButtonComponent = "UIButton";
	public const string SpriteTextType = "spritetext";
	public const string UIButtonType = "uibutton";

	// Language folders
	public const string Data_Languages = "Languages";
	public const string Data_Languages_full = "Languages_full";
	public const string Data_Languages_pt_BR = "Languages_pt_BR";
	public const string Data_Languages_ar = "Languages_ar";
	public const string Data_Languages_zh_HK = "Languages_zh_HK";
	public const string Data_Languages_it = "Languages_it";

	// Text pieces and formats
	public const string NewLine = Globals.NewLine;
	public const string ScoresHeaderEnd = NewLine + NewLine;
	public const string DashSymbol = "-";
	public const string Underscore = "_";
	public const string Colon = ":";
	public const string DotAndSpace = ". ";
	public const string DoubleDotAndSpace = ": ";
	public const string NumberFormat2 = "{0:00}";
	public const string TimerNumberToString = "0.00";
}
