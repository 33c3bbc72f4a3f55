/// <summary>
/// Holds integer constants for the front-end panels: layout numbers for the general panel and logo,
/// and ids for titles, buttons, characters and change player images. Several groups are written as
/// a base constant plus an offset, so an id reads as its group's start plus a position.
/// </summary>
public class Prefs {
	
	//General Panel Values
	public const int GEN_LOGO_TOP_LEFT_X = 0;
	public const int GEN_LOGO_TOP_LEFT_Y = 1;
	public const int GEN_LOGO_WIDTH = 1024;
	public const int GEN_LOGO_HEIGHT = 512;
	public const int GEN_BLANK_TILE_WIDTH = 768;
	public const int GEN_BLANK_TILE_HEIGHT = 384;
	public const int GEN_TITLE_TOP_LEFT_X = 10;
	public const int GEN_TITLE_HEIGHT = 600;
	public const int GEN_MAIN_BUTTON_TOP_LEFT_X = 120;
	public const int GEN_MAIN_BUTTON_TOP_LEFT_Y = 28;
	public const int GEN_SMALL_BUTTON_TOP_LEFT_X = 7;
	
	public const int GEN_NORVITIA_LOGO_TOP_LEFT_X = 12;
	public const int GEN_NORVITIA_LOGO_SPACING = 9;
	public const int GEN_NORVITIA_LOGO_TOP_LEFT_Y = 3;
	public const int GEN_NORVITIA_LOGO_WIDTH = 2;
	public const int GEN_NORVITIA_LOGO_HEIGHT = 2;
	
	public const int GEN_MAIN_TITLES = 0;
	/// <summary>
	/// GEN_MAIN_TITLES and GEN_BUTTONS are both 0, so title ids and button ids share the values 1
	/// to 13, and a bare value does not tell the two groups apart.
	/// </summary>
	public const int GEN_TITLE_GENERAL = GEN_MAIN_TITLES + 1;
	public const int GEN_TITLE_CHANGE_PLAYER = GEN_MAIN_TITLES + 2;
	public const int GEN_TITLE_MAIN_MENU = GEN_MAIN_TITLES + 3;
	public const int GEN_TITLE_SELECT_GAME = GEN_MAIN_TITLES + 4;
	public const int GEN_TITLE_SELECT_LEVEL = GEN_MAIN_TITLES + 5;
	public const int GEN_TITLE_SETTINGS = GEN_MAIN_TITLES + 6;
	public const int GEN_TITLE_HIGHSCORES = GEN_MAIN_TITLES + 7;
	public const int GEN_TITLE_NOT_COMPLETE = GEN_MAIN_TITLES + 8;
	public const int GEN_TITLE_CONFIRM_MAIN_MENU = GEN_MAIN_TITLES + 9;
	public const int GEN_TITLE_CREDITS = GEN_MAIN_TITLES + 10;
	public const int GEN_TITLE_CREDITS_DALVERO = GEN_MAIN_TITLES + 11;
	public const int GEN_TITLE_CREDITS_BRILATOR = GEN_MAIN_TITLES + 12;
	public const int GEN_TITLE_CREDITS_MADEIN = GEN_MAIN_TITLES + 13;
	/// <summary>
	/// The value 71 follows CP_DELETE_BUTTON_BLANK, which is 70, rather than the other title ids.
	/// </summary>
	public const int GEN_TITLE_LOADING = 71;
	
	public const int GEN_BUTTONS = 0;
	public const int GEN_BUTTON_BACK = GEN_BUTTONS + 1;
	public const int GEN_BUTTON_SKIP = GEN_BUTTONS + 2;
	public const int GEN_BUTTON_CLOSE = GEN_BUTTONS + 3;
	public const int GEN_BUTTON_SELECT_GAME = GEN_BUTTONS + 4;
	public const int GEN_BUTTON_SETTINGS = GEN_BUTTONS + 5;
	public const int GEN_BUTTON_HIGH_SCORES = GEN_BUTTONS + 6;
	public const int GEN_BUTTON_DONE = GEN_BUTTONS + 7;
	public const int GEN_BUTTON_SELECT = GEN_BUTTONS + 8;
	public const int GEN_BUTTON_SELECT_LEVEL = GEN_BUTTONS + 9;
	public const int GEN_BUTTON_SOUND_ON = GEN_BUTTONS + 10;
	public const int GEN_BUTTON_SOUND_OFF = GEN_BUTTONS + 11;
	public const int GEN_BUTTON_FILL_GRID = GEN_BUTTONS + 12;
	public const int GEN_BUTTON_HIGHSCORE_RESTART = GEN_BUTTONS + 13;
	
	// Change Player Panel Values
	
	public const int Bnc_LIST_CHARACTERS = 23;
	public const int Bnc_LIST_CHARACTER_ACTIVE = 24;
	public const int Bnc_LIST_CHARACTER_FEMALE_ONE = 25;
	public const int Bnc_LIST_CHARACTER_FEMALE_TWO = 26;
	public const int Bnc_LIST_CHARACTER_FEMALE_START = 27;
	public const int Bnc_LIST_CHARACTER_MALE_ONE = 27;
	public const int Bnc_LIST_CHARACTER_MALE_TWO = 28;
	public const int Bnc_LIST_CHARACTER_MALE_START = 29;
	public const int Bnc_LIST_CHARACTER_NEW_FEMALE = 30;
	public const int Bnc_LIST_CHARACTER_NEW_MALE = 31;
	public const int Bnc_LIST_CHARACTER_CUSTOM_FEMALE = 32;
	public const int Bnc_LIST_CHARACTER_CUSTOM_MALE = 33;
	public const int Bnc_LIST_CHARACTER_BLANK = 34;
	
	public const int CP_LIST_LABEL_ONE = 35;
	public const int CP_LIST_LABEL_TWO = 36;
	
	// Character Bio.

	public const int CP_HIGH_FEMALE_CHARACTERS = 37;
	public const int CP_HIGH_FEMALE_CHARACTER_ONE = 38;
	public const int CP_HIGH_FEMALE_CHARACTER_TWO = CP_HIGH_FEMALE_CHARACTER_ONE + 1;
	public const int CP_HIGH_FEMALE_CHARACTER_FOUR = CP_HIGH_FEMALE_CHARACTER_ONE + 2;
	public const int CP_HIGH_FEMALE_CHARACTER_THREE = CP_HIGH_FEMALE_CHARACTER_ONE + 3;
	
	public const int CP_HIGH_MALE_CHARACTERS = 42;
	public const int CP_HIGH_MALE_CHARACTER_ONE = 43;
	public const int CP_HIGH_MALE_CHARACTER_TWO = CP_HIGH_MALE_CHARACTER_ONE + 1;
	public const int CP_HIGH_MALE_CHARACTER_THREE = CP_HIGH_MALE_CHARACTER_ONE + 2;
	public const int CP_HIGH_MALE_CHARACTER_FOUR = CP_HIGH_MALE_CHARACTER_ONE + 3;
	
	/// <summary>
	/// These are literal copies of the values named in their trailing comments: 38 + 1 = 39, 38 + 3
	/// = 41, 43, and 43 + 1 = 44. Changing a CP base leaves them at the old numbers.
	/// </summary>
	public const int Bnc_HIGH_CHARACTER_MOLLY = 39;		// CP_HIGH_FEMALE_CHARACTER_TWO
	public const int Bnc_HIGH_CHARACTER_GRACE = 41;		// CP_HIGH_FEMALE_CHARACTER_THREE
	public const int Bnc_HIGH_CHARACTER_ROSS = 43;		// CP_HIGH_MALE_CHARACTER_ONE
	public const int Bnc_HIGH_CHARACTER_JAMIE = 44;		// CP_HIGH_MALE_CHARACTER_TWO
	
	/// <summary>
	/// Bio ids mirror the high ids ten higher: female 48 to 51 and male 53 to 56, so
	/// Bnc_BIO_CHARACTER_MOLLY's 49 equals 48 + 1.
	/// </summary>
	public const int CP_BIO_FEMALE_CHARACTERS = 47;
	public const int CP_BIO_FEMALE_CHARACTER_ONE = 48;
	public const int CP_BIO_FEMALE_CHARACTER_TWO = CP_BIO_FEMALE_CHARACTER_ONE + 1;
	public const int CP_BIO_FEMALE_CHARACTER_THREE = CP_BIO_FEMALE_CHARACTER_ONE + 2;
	public const int CP_BIO_FEMALE_CHARACTER_FOUR = CP_BIO_FEMALE_CHARACTER_ONE + 3;
	
	public const int CP_BIO_MALE_CHARACTERS = 52;
	public const int CP_BIO_MALE_CHARACTER_ONE = 53;
	public const int CP_BIO_MALE_CHARACTER_TWO = CP_BIO_MALE_CHARACTER_ONE + 1;
	public const int CP_BIO_MALE_CHARACTER_THREE = CP_BIO_MALE_CHARACTER_ONE + 2;
	public const int CP_BIO_MALE_CHARACTER_FOUR = CP_BIO_MALE_CHARACTER_ONE + 3;
	
	public const int Bnc_BIO_CHARACTER_MOLLY = 49;		// CP_BIO_FEMALE_CHARACTER_TWO
	
	// Images used in change player panel
	
	public const int CP_CHARACTER_FRONT = 57;
	public const int CP_CHARACTER_LEFT = 58;
	public const int CP_CHARACTER_RIGHT = 59;
	public const int CP_CHARACTER_BACK = 60;
	public const int CP_CHARACTER_TILT_LEFT = 61;
	public const int CP_CHARACTER_TILT_RIGHT = 62;
	public const int CP_CHARACTER_BLINK = 63;
	public const int CP_CHARACTER_SMALL = 64;
	public const int CP_CHARACTER_TINY = 65;
	public const int CP_CHARACTER_TELEPORT = 66;
	public const int CP_CHARACTER_LOST_DEPTH = 67;
	
	public const int CP_DELETE_BUTTON_FEMALE = 68;
	public const int CP_DELETE_BUTTON_MALE = 69;
	public const int CP_DELETE_BUTTON_BLANK = 70;

    // Logo Values

	public const float LOGO_FADE_STEP = 1.0f;
	public const float LOGO_FADE_SPEED = 1.5f;
}
