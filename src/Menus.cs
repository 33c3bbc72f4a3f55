/*
 * Runs the front end: one-time start-up, music and sound effects, and switching screens behind a
 * full-screen fade. A public Show* method stores a screen code in the static scorePanelToShow and
 * starts a fade-out. The current screen's OnGUI keeps calling FadeHandler. At full black,
 * FadeHandler calls the matching private do* method, which destroys currentScreen, instantiates
 * the next prefab and passes this object to its Setup, then fades back in. Statics such as
 * scorePanelToShow survive scene loads and are read by MenuUI and LogicRegistration to find the
 * running game.
 */
using System;
using UnityEngine;

public class Menus : MonoBehaviour
{
	// Constants
	
	private const int FADE_IN = 0,
	                  FADE_DONE = 1,
	                  FADE_OUT = 2;

	public const int LOADING = 100;

	/// <summary>
	/// Locale string ids of the in-game menu and message box buttons; the menus return the id of
	/// the button clicked.
	/// </summary>
	public const int L_YES = 7,
	                 L_NO = 8,
	                 L_RESUME = 9,
	                 L_GAME_NEW = 10,
	                 L_GAME_EXIT = 11,
	                 L_GAME_RESTART_LEVEL = 42,
	                 L_GAME_RESTART = 43,
	                 IM_RETURN_TO_GAME = 45;
	
	
	// Inspector Fields

	public GameObject iPadBuccaneerPrefab;
	public GameObject mobileBuccaneerPrefab;
	public GameObject iPadSolitairePrefab;
	public GameObject mobileSolitairePrefab;
	public GameObject norvitiaIntroPrefab;
	public GameObject mrIntroPrefab;
	public GameObject mainMenuPrefab;
	public GameObject selectGamePrefab;
	public GameObject selectlevelPrefab;
	public GameObject settingsPrefab;
	public GameObject helpPrefab;
	public GameObject highscoresPrefab;
	public GameObject changePlayerPrefab;
	public GameObject creditsPrefab;
	public GameObject pausePrefab;
	
	public GUISkin iPadGUI;
	public GUISkin iPadSettingsGUI;
	public GUISkin mobileGUI;
	public GUISkin mobileSettingsGUI;
    	
	public AudioSource audioBeep;
	public AudioSource audioClick;
	public AudioSource audioBigClick;
	public AudioSource audioApplause;
	public Texture2D fadeTexture;

	public GameObject buyButton;
	// Private Fields
	
	private float fadeAmount = 1.0f;
	
	private GUISkin guiSkin;
	private GUISkin guiSkinSettings;
	
	private LocaleHandler locale;
	
	/// <summary>
	/// Chosen by the Setup*Platform methods and instantiated by doBuccaneerGame and
	/// doSolitaireGame, so a platform setup must run before a game screen is requested.
	/// </summary>
	private GameObject buccaneerPrefab;
	private GameObject solitairePrefab;
	
	/// <summary>
	/// Only one screen object is alive at a time. Each do* method destroys it before creating the
	/// next one.
	/// </summary>
	private GameObject currentScreen;
	private GameObject pauseObject;

	public static GameObject loadingObject;
    private Rect fadeRect;
    private int fadeState;

    /// <summary>
    /// Holds the target of the pending fade, and afterwards records which screen is showing. The
    /// codes are 1 change player, 2 main menu, 3 select game, 4 select level, 5 options, 6 scores,
    /// 7 help, 8 exit, 9 credits and 12 the mrIntro screen, plus the two SceneLoader game codes.
    /// </summary>
    public static int scorePanelToShow = 0;
    public static GameObject scoresObject;
    public static GameObject panelForScoreToBeShownOn;

    /// <summary>
    /// Created at most once, in Awake for build A. LogicRegistration ticks it and, when it
    /// finishes, saves and reloads the Loading level.
    /// </summary>
    public static Timer loadingTimer;
    public static bool dontSave = false;

    public static GameObject messageObject;

    /// <summary>
    /// Static, so it survives scene loads. The start-up work in Awake runs only for the first Menus
    /// instance in the process.
    /// </summary>
    public static bool initialised = false;
    /// <summary>
    /// While fadeOut, messageScan or exitToBrilaTor is true, every MenuUI button handler returns
    /// without acting.
    /// </summary>
    public static bool fadeOut = false;
    public static bool messageScan = false;
    public static bool exitToBrilaTor = false;
    public static bool fadeInFirstRun = true;
    public static bool firstStart = true;

    public static Backgrounds pBackground;

    /// <summary>
    /// Shared state of the game screens: the backdrop object, the finished and message box flags,
    /// the restart tip, the help overlay and its flags. Nothing assigns m_Game.
    /// </summary>
    public static GameObject mDecor;
    public static bool mGUIComplete = false;
    public static bool mGUIMessageBoxActive = false;
    public static bool mGUIShowRestartBanner = true;
    public static Timer m_Game;
    public static GameObject LoadedMenus;
    public static bool buttonDisabled = false;
    public static bool endLevel = false;
    public static bool overlayActive = false;
    public static bool isGSPlaying = true;
    public static bool isHTPlaying = true;

    /// <summary>
    /// Set once Awake has requested the Loading level, so that Start on the same instance skips all
    /// of its setup.
    /// </summary>
    private bool loadingNextLevel = false;
    
    /// <summary>
    /// Runs the same save-then-check pair as doExitGame, so quitting by either path saves first.
    /// </summary>
    private void OnApplicationQuit()
    {
        Globals.Save(false);
        Globals.OnApplicationQuitCheck();
    }


    // Events

    private void SetupMobilePlatform()
    {
        mMobilePlatform = true;
        mPlatform = 1;
        buccaneerPrefab = mobileBuccaneerPrefab;
        solitairePrefab = mobileSolitairePrefab;
        guiSkin = mobileGUI;
        guiSkinSettings = mobileSettingsGUI;
    }

    private void SetupIPadPlatform()
    {
        mMobilePlatform = true;
        mPlatform = 0;
        buccaneerPrefab = iPadBuccaneerPrefab;
        solitairePrefab = iPadSolitairePrefab;
        guiSkin = iPadGUI;
        guiSkinSettings = iPadSettingsGUI;
    }

    /// <summary>
    /// Uses the same prefabs and skins as the iPad setup. Only mMobilePlatform differs, so
    /// MobilePlatform() returns false while GetPlatform() still returns 0. This is the setup Start
    /// selects.
    /// </summary>
    private void SetupDesktopPlatform()
    {
        mMobilePlatform = false;
        mPlatform = 0;
        buccaneerPrefab = iPadBuccaneerPrefab;
        solitairePrefab = iPadSolitairePrefab;
        guiSkin = iPadGUI;
        guiSkinSettings = iPadSettingsGUI;
    }

    /// <summary>
    /// Guarded by the static initialised, so everything here runs for the first Menus instance only
    /// and before any Start.
    /// </summary>
    private void Awake()
    {
        if (!initialised)
        {
            if (Globals.CurrentBuild == Globals.GAME_BUILD_TYPE.B)
            {
                if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor)
                {
                    Globals.CutFrequence();
                }
            }

            try
            {
                Globals.WriteLogForce("************************************");
                Globals.WriteLogForce("Start this log session");
                Globals.WriteLogForce("Game version: " + Globals.CurrentBuild.ToString() + " " + Globals.GameLanguage.ToString());
                Globals.WriteLogForce("Operating system: " + Environment.OSVersion.ToString());
                Globals.WriteLogForce("************************************");
            }
            catch (Exception ex)
            {
                Globals.WriteLogForce("Exception while trying to write to log file:" + ex.ToString());
            }

            Globals.Load();

            // A missing MusicVolume key marks a first run. SoundVolume and Sound are seeded at the
            // same time, so SoundVolume is normally present when UpdateSFXVol reads it.
            if (!PlayerPrefs.HasKey("MusicVolume"))
            {
                PlayerPrefs.SetFloat("MusicVolume", 0.5f);
                PlayerPrefs.SetFloat("SoundVolume", 0.5f);
                PlayerPrefs.SetInt("Sound", 1);
            }

            // FullScreen defaults to 1, so the window goes full screen unless a stored value other
            // than 1 exists.
            if (!PlayerPrefs.HasKey("FullScreen"))
            {
                PlayerPrefs.SetInt("FullScreen", 1);
            }

            if (PlayerPrefs.GetInt("FullScreen") == 1)
            {
                Screen.fullScreen = true;
            }
            else
            {
                Screen.fullScreen = false;
            }

            PlayerPrefs.DeleteKey("version");

            // Set before the build switch, so a later Awake, such as the one after the Loading
            // level, skips this block even though this instance handed off.
            initialised = true;

            // Only build A with CutBufferLimited() false takes this path.
            // Config.fadeToNextLevelDone stops the timer from being created again once it has
            // fired.
            switch (Globals.CurrentBuild)
            {
                case Globals.GAME_BUILD_TYPE.A:
                    if (!Globals.CutBufferLimited())
                    {
                        if (!Config.fadeToNextLevelDone)
                        {
                            loadingTimer = new Timer(Config.loadingTimerWait);
                            loadingTimer.Start();
                        }

                        loadingNextLevel = true;
                        Application.LoadLevel("Loading");
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Runs only on an instance that stays in its scene. It picks the desktop setup, applies stored
    /// volumes, starts the music, loads the locale strings and opens the first screen without a
    /// fade-out.
    /// </summary>
    private void Start()
    {
        if (initialised && !loadingNextLevel)
        {
            Globals.WriteLog("Fullscreen resolution: " + Screen.width.ToString() + "x" + Screen.height.ToString());
            Globals.WriteLog("Locale: GB");
            
            SetupDesktopPlatform();

            if (PlayerPrefs.HasKey("MusicVolume"))
            {
                // MusicVolume is seeded in Awake on a first run, so this normally applies. This
                // camera source carries the music that MenuUI mutes.
                Camera.main.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
            }
            
            UpdateSFXVol();
            Camera.main.GetComponent<AudioSource>().Play();
    
            fadeRect = new Rect(0f,0f,Screen.width,Screen.height);
    
            // The LocaleHandler must sit on the main camera. Screens fetch it through GetLocale
            // once this has run.
            locale = Camera.main.GetComponent("LocaleHandler") as LocaleHandler;
    
            locale.loadStrings("1");
    
            // The studio logos open the first start of the process; a start after the "Loading"
            // level goes straight to the main menu.
            if (firstStart)
            {
                firstStart = false;
                doNorvitiaIntro();
            }
            else
            {
                doMainMenu();
            }
            
			ShowBuyButton();
        }
    }

    /// <summary>
    /// Covers the game with a pausePrefab instance while the application is paused and removes it
    /// on resume. A resume with no overlay does nothing.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        Globals.WriteLog("Application paused: " + paused.ToString());
        if (paused)
        {
            pauseObject = (GameObject)Instantiate(pausePrefab);
        }
        else if (pauseObject != null)
        {
            Destroy(pauseObject);
            pauseObject = null;
        }
    }

	/// <summary>
	/// The buy button is visible only on build A when Globals.CutBufferLimited() is false.
	/// doMainMenu calls this again because the options, help, scores, change player and select game
	/// screens hide the button.
	/// </summary>
	private void ShowBuyButton()
	{
		switch (Globals.CurrentBuild)
		{
			default:
				buyButton.active = false;
				break;
			case Globals.GAME_BUILD_TYPE.A:
				if (Globals.CutBufferLimited())
				{
					buyButton.active = false;
				}
				else
				{
					buyButton.active = true;
				}
				break;
		}
	}

	// Get Components
	
	public LocaleHandler GetLocale()
	{
		return locale;
	}
	
	public GUISkin GetGUISkin()
	{
		return guiSkin;
	}
	
	public GUISkin GetSettingsGUISkin()
	{
		return guiSkinSettings;
	}
	
	// Mobile or Desktop Platform
	
	private bool mMobilePlatform = true;
	
	public bool MobilePlatform()
	{
		return mMobilePlatform;
	}
	
	// Update SFX Levels
	
	public void UpdateSFXVol()
	{
		float sfxVol = 1.0f;
		
		if (PlayerPrefs.HasKey("SoundVolume"))
		{
			sfxVol = PlayerPrefs.GetFloat("SoundVolume");
		}
		
		audioBeep.volume = sfxVol;
		audioClick.volume = sfxVol;
		audioBigClick.volume = sfxVol;
		audioApplause.volume = sfxVol;
	}

    private int mPlatform = 0;

    public int GetPlatform()
    {
        return mPlatform;
    }
	
	// Play Beep Sound
	
	public void PlayBeep()
	{
		audioBeep.Play();
	}
	
	// Play Click Sound
	
	public void PlayClick()
	{
		audioClick.Play();
	}

    // Play Big Click Sound
	
	public void PlayBigClick()
	{
		audioBigClick.Play();
	}
	
	// Play Applause Sound
	
	public void PlayApplause()
	{
		audioApplause.Play();
	}
	
	// Development Studio Screen
	
	private void doNorvitiaIntro()
	{
		// Opened straight from Start with no fade-out. It appears under the fade that FadeHandler
		// is still running from fadeAmount 1.
		currentScreen = (GameObject)Instantiate(norvitiaIntroPrefab);
		currentScreen.GetComponent<NorvitiaIntro>().Setup(this);
	}
	
	// Load Development Studio Screen
	
	public void ShowmrLogoScreen()
	{
		// Each Show* method only queues a screen by storing its code and starting FADE_OUT.
		// FadeHandler builds the screen later, at full black. fadeRect is rebuilt to pick up the
		// current screen size.
		scorePanelToShow = 12;
		fadeState = FADE_OUT;
		fadeRect = new Rect(0f,0f,Screen.width,Screen.height);
	}
	
	private void domrLogo()
	{
		Destroy(currentScreen);
		currentScreen = (GameObject)Instantiate(mrIntroPrefab);
		currentScreen.GetComponent<mrIntro>().Setup(this);
	}
	
	// Load Select Game
	
	public void SelectGame()
	{
		scorePanelToShow = 3;
		fadeState = FADE_OUT;
		fadeRect = new Rect(0f,0f,Screen.width,Screen.height);
	}
	
	private void doSelectGame()
	{
		Destroy(currentScreen);
		currentScreen = (GameObject)Instantiate(selectGamePrefab);
		currentScreen.GetComponent<SelectGame>().Setup(this);
		buyButton.active = false;
	}
	
	// Load Select Level
	
	public void ShowSelectLevel()
	{
		scorePanelToShow = 4;
		fadeState = FADE_OUT;
		fadeRect = new Rect(0f,0f,Screen.width,Screen.height);
	}
	
	private void doSelectLevel()
	{
		Destroy(currentScreen);
		currentScreen = (GameObject)Instantiate(selectlevelPrefab);
		currentScreen.GetComponent<LevelSelect>().Setup(this);
	}
	
	// Load Main Menu
	
	public void ShowMainMenu()
	{
		scorePanelToShow = 2;
		fadeState = FADE_OUT;
		fadeRect = new Rect(0f,0f,Screen.width,Screen.height);
	}
	
	private void doMainMenu()
	{
		// Destroys and nulls any score objects held in the two statics. doShowCredits clears only
		// scoresObject.
		if (scoresObject != null)
		{
		    Destroy(scoresObject);
		    scoresObject = null;
		}

        if (panelForScoreToBeShownOn != null)
        {
            Destroy(panelForScoreToBeShownOn);
            panelForScoreToBeShownOn = null;
        }
		
        Destroy(currentScreen);
        currentScreen = (GameObject)Instantiate(mainMenuPrefab);
        currentScreen.GetComponent<MainMenu>().Setup(this);

        ShowBuyButton();
	}
	
	// Load Options
	
	public void ShowOptions()
	{
		scorePanelToShow = 5;
		fadeState = FADE_OUT;
		fadeRect = new Rect(0f,0f,Screen.width,Screen.height);
	}
	
	private void doShowOptions()
	{
		Destroy(currentScreen);
		currentScreen = (GameObject)Instantiate(settingsPrefab);
		currentScreen.GetComponent<Settings>().Setup(this);
		buyButton.active = false;
	}

    // Load Help

    public void ShowHelp()
    {
        scorePanelToShow = 7;
        fadeState = FADE_OUT;
        fadeRect = new Rect(0f, 0f, Screen.width, Screen.height);
    }

    private void doShowHelp()
    {
        Destroy(currentScreen);
        currentScreen = (GameObject)Instantiate(helpPrefab);
        currentScreen.GetComponent<Help>().Setup(this);
        buyButton.active = false;
    }

	// Load Scores
	
	public void ShowScores()
	{
		scorePanelToShow = 6;
		fadeState = FADE_OUT;
		fadeRect = new Rect(0f,0f,Screen.width,Screen.height);
	}
	
	private void doShowScores()
	{
		Destroy(currentScreen);
		currentScreen = (GameObject)Instantiate(highscoresPrefab);
		currentScreen.GetComponent<Highscores>().Setup(this);
		buyButton.active = false;
	}
	
	// Load Change Player
	
	public void ShowChangePlayer()
	{
		scorePanelToShow = 1;
		fadeState = FADE_OUT;
		fadeRect = new Rect(0f,0f,Screen.width,Screen.height);
	}
	
	private void doChangePlayer()
	{
		Destroy(currentScreen);
		currentScreen = (GameObject)Instantiate(changePlayerPrefab);
		currentScreen.GetComponent<ChangePlayer>().Setup(this);
		buyButton.active = false;
	}

    public void ShowCredits()
    {
        scorePanelToShow = 9;
        fadeState = FADE_OUT;
        fadeRect = new Rect(0f, 0f, Screen.width, Screen.height);
    }

    private void doShowCredits()
    {
        if (scoresObject != null)
        {
            Destroy(scoresObject);
            scoresObject = null;
        }

        Destroy(currentScreen);
        currentScreen = (GameObject)Instantiate(creditsPrefab);
        currentScreen.GetComponent<Credits>().Setup(this);
    }

    // Load BuccaneerGame

    public void ShowBuccaneerGame()
    {
        scorePanelToShow = SceneLoader.STINGRAYS;
        fadeState = FADE_OUT;
        fadeRect = new Rect(0f, 0f, Screen.width, Screen.height);
    }

    private void doBuccaneerGame()
    {
        Destroy(currentScreen);

        // pBackground is static and must be assigned before a game screen is requested.
        pBackground.ChangeBackground();

        currentScreen = (GameObject)Instantiate(buccaneerPrefab);
        currentScreen.GetComponent<BuccaneerGame>().Setup(this);
    }

    // Load SolitaireGame

    public void ShowSolitaireGame()
    {
        scorePanelToShow = SceneLoader.GAME_SOLITAIRE;
        fadeState = FADE_OUT;
        fadeRect = new Rect(0f, 0f, Screen.width, Screen.height);
    }

    private void doSolitaireGame()
    {
        Destroy(currentScreen);

        pBackground.ChangeBackground();

        currentScreen = (GameObject)Instantiate(solitairePrefab);
        currentScreen.GetComponent<SolitaireGame>().Setup(this);
    }
	
	// Exit Game
	
	public void ExitGame()
	{
		scorePanelToShow = 8;
		fadeState = FADE_OUT;
		fadeRect = new Rect(0f,0f,Screen.width,Screen.height);
	}

    /// <summary>
    /// Saves and runs the quit check but builds no new screen. currentScreen stays, and FadeHandler
    /// fades back in over it.
    /// </summary>
    private void doExitGame()
	{
        Globals.Save(false);
        Globals.OnApplicationQuitCheck();
	}
	
	/// <summary>
	/// Dims whatever was drawn before it with the fade texture at 0.75 alpha, then restores full
	/// alpha so later GUI calls draw normally. MessageBox calls this first each frame.
	/// </summary>
	public void DrawFadedBackground()
	{
		Color aColor = GUI.color;
		aColor.a = 0.75f;
		GUI.color = aColor;
		GUI.DrawTexture(fadeRect, fadeTexture);
		aColor.a = 1.0f;
		GUI.color = aColor;
	}
	
	/// <summary>
	/// Must be called every OnGUI frame. A fade takes about one second either way, since alpha
	/// moves by deltaTime per frame. Returns true only once the fade-in has finished (FADE_DONE).
	/// </summary>
	public bool FadeHandler()
	{
		if (fadeState == FADE_IN || fadeState == FADE_OUT)
		{
			// Alpha rises by deltaTime in FADE_OUT and falls in FADE_IN.
			fadeAmount += ((fadeState == FADE_IN ? -1 : 1) * 1.0f * Time.deltaTime);
			if (fadeAmount < 0)
			{
				fadeAmount = 0;
				fadeState = FADE_DONE;
			}
			// Full black has been reached. The screen switch happens here, hidden under the opaque
			// texture, and the state turns to FADE_IN so the new screen is revealed. Example:
			// ShowOptions stores 5, so doShowOptions runs.
			if (fadeAmount > 1)
			{
				fadeAmount = 1;
				fadeState = FADE_IN;
				// A code with no case still reverses the fade but leaves currentScreen unchanged.
				switch (scorePanelToShow)
				{
				case 9:
					doShowCredits();
					break;
				case 7:
					doShowHelp();
					break;
                case SceneLoader.STINGRAYS:
                    doBuccaneerGame();
                    break;
                case SceneLoader.GAME_SOLITAIRE:
                    doSolitaireGame();
                    break;
				case 1:
					doChangePlayer();
					break;
				case 2:
					doMainMenu();
					break;
				case 3:
					doSelectGame();
					break;
				case 4:
					doSelectLevel();
					break;
				case 5:
					doShowOptions();
					break;
				case 6:
					doShowScores();
					break;
				case 8:
					doExitGame();
					break;
				case 12:
					domrLogo();
					break;
				}
			}
			Color aColor = GUI.color;
			aColor.a = fadeAmount;
			GUI.color = aColor;
			GUI.DrawTexture(fadeRect, fadeTexture);
		}
		
		// While fadeState is FADE_DONE nothing is drawn, and that state ends only when a Show* call
		// sets it to FADE_OUT.
		return (fadeState == FADE_DONE); 
	}

    private void Update()
    {
        LogicRegistration();
    }

    /// <summary>
    /// Called from Update every frame. The timer is ticked only outside the Loading level, so the
    /// wait counts only time spent in other scenes.
    /// </summary>
    public void LogicRegistration()
    {
        if (loadingTimer != null
        && Application.loadedLevelName != "Loading")
        {
            loadingTimer.Update();
            if (loadingTimer.isFinished)
            {
                // The timer is cleared and Config is updated before saving, so it cannot fire
                // twice and Awake will not create it again.
                loadingTimer = null;
                
                Config.fadeToNextLevelDone = true;
                Config.loadingTimerWait = 0f;
                
                if (Menus.scorePanelToShow == SceneLoader.STINGRAYS)
                {
                    BuccaneerGame buccaneer = (BuccaneerGame)FindObjectOfType(typeof(BuccaneerGame));
                    // A move in progress is snapped back first, so the saved Buccaneer state holds
                    // no half-made move.
                    if (buccaneer.PendingMove != null)
                    {
                        buccaneer.SnapBack();
                        buccaneer.DoSnapBack();
                    }
                    buccaneer.SaveCurrentState();
                }
                if (Menus.scorePanelToShow == SceneLoader.GAME_SOLITAIRE)
                {
                    SolitaireGame solitaire = (SolitaireGame)FindObjectOfType(typeof(SolitaireGame));
                    solitaire.SaveCurrentState();
                }

                Globals.Save(false);
                Menus.dontSave = true;

                EZAnimator.instance.EndAll();
                Application.LoadLevel("Loading");
            }
        }
    }
}
