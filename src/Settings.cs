using UnityEngine;

/// <summary>
/// Options screen: music and sound volume, full screen, the solitaire clock, Credits and Back. Each
/// change is stored in PlayerPrefs at once; Back saves the config. Rects are given as screen
/// fractions from the top left.
/// </summary>
public class Settings : MonoBehaviour
{
	public Rect titleRect;
	public Rect musicLabel;
	public Rect musicSlider;
	public Rect soundLabel;
	public Rect soundSlider;
	public Rect fullScreenToggle;
	public Rect clockToggle;
	public Rect creditsButton;
	public Rect backButton;

	private LocaleHandler locale;
	private Menus menus;
	private bool fadeDone;

	private float musicVolume;
	private float soundVolume;
	private bool fullScreen;
	private bool showClock;

	void Start()
	{
		titleRect = Globals.ScaleRect(titleRect);
		musicLabel = Globals.ScaleRect(musicLabel);
		musicSlider = Globals.ScaleRect(musicSlider);
		soundLabel = Globals.ScaleRect(soundLabel);
		soundSlider = Globals.ScaleRect(soundSlider);
		fullScreenToggle = Globals.ScaleRect(fullScreenToggle);
		clockToggle = Globals.ScaleRect(clockToggle);
		creditsButton = Globals.ScaleRect(creditsButton);
		backButton = Globals.ScaleRect(backButton);
	}

	public void Setup(Menus ms)
	{
		menus = ms;
		locale = ms.GetLocale();

		musicVolume = PlayerPrefs.GetFloat("MusicVolume");
		soundVolume = PlayerPrefs.GetFloat(StaticStrings.KEY_SFX_VOLUME);
		fullScreen = PlayerPrefs.GetInt(StaticStrings.SETTINGS_FULL_SCREEN) == 1;
		showClock = PlayerPrefs.GetInt(SolitaireGame.PLAYER_SHOW_CLOCK) == 1;
	}

	void OnGUI()
	{
		GUI.skin = menus.GetSettingsGUISkin();
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.button.font = GUI.skin.customStyles[0].font;

		Globals.DrawTextWithShadow(titleRect, locale.getString(49));
		Globals.DrawTextWithShadow(musicLabel, locale.getString(33));
		float newMusic = GUI.HorizontalSlider(musicSlider, musicVolume, 0f, 1f);
		Globals.DrawTextWithShadow(soundLabel, locale.getString(37));
		float newSound = GUI.HorizontalSlider(soundSlider, soundVolume, 0f, 1f);
		bool newFullScreen = GUI.Toggle(fullScreenToggle, fullScreen, locale.getString(38));
		bool newShowClock = GUI.Toggle(clockToggle, showClock, locale.getString(39));

		// Changes count only once the fade has finished, as clicks do.
		if (fadeDone)
		{
			if (newMusic != musicVolume)
			{
				musicVolume = newMusic;
				PlayerPrefs.SetFloat("MusicVolume", musicVolume);
				Camera.main.GetComponent<AudioSource>().volume = musicVolume;
			}
			if (newSound != soundVolume)
			{
				soundVolume = newSound;
				PlayerPrefs.SetFloat(StaticStrings.KEY_SFX_VOLUME, soundVolume);
				menus.UpdateSFXVol();
			}
			if (newFullScreen != fullScreen)
			{
				menus.PlayBeep();
				fullScreen = newFullScreen;
				PlayerPrefs.SetInt(StaticStrings.SETTINGS_FULL_SCREEN, fullScreen ? 1 : 0);
				Screen.fullScreen = fullScreen;
				Config.m_bFullscreen = fullScreen;
			}
			if (newShowClock != showClock)
			{
				menus.PlayBeep();
				showClock = newShowClock;
				PlayerPrefs.SetInt(SolitaireGame.PLAYER_SHOW_CLOCK, showClock ? 1 : 0);
			}
		}

		if (GUI.Button(creditsButton, locale.getString(40)) && fadeDone)
		{
			menus.PlayClick();
			menus.ShowCredits();
			fadeDone = false;
		}

		if (GUI.Button(backButton, locale.getString(36)) && fadeDone)
		{
			menus.PlayClick();
			Globals.Save(false);
			menus.ShowMainMenu();
			fadeDone = false;
		}

		if (!fadeDone)
		{
			fadeDone = menus.FadeHandler();
		}
	}
}
