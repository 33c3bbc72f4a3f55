using UnityEngine;

/// <summary>
/// Game chooser: the solitaire game, the stacking game, or back to the main menu. Rects are given
/// as screen fractions from the top left.
/// </summary>
public class SelectGame : MonoBehaviour
{
	public Rect titleRect;
	public Rect solitaireButton;
	public Rect stacksButton;
	public Rect backButton;

	private LocaleHandler locale;
	private Menus menus;
	private bool fadeDone;

	void Start()
	{
		titleRect = Globals.ScaleRect(titleRect);
		solitaireButton = Globals.ScaleRect(solitaireButton);
		stacksButton = Globals.ScaleRect(stacksButton);
		backButton = Globals.ScaleRect(backButton);
	}

	public void Setup(Menus ms)
	{
		menus = ms;
		locale = ms.GetLocale();
	}

	/// <summary>
	/// Buttons react only once the fade has finished; each handled click starts the next fade.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = menus.GetSettingsGUISkin();
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.button.font = GUI.skin.customStyles[0].font;

		Globals.DrawTextWithShadow(titleRect, locale.getString(23));

		if (GUI.Button(solitaireButton, locale.getString(24)) && fadeDone)
		{
			menus.PlayClick();
			menus.ShowSelectLevel();
			fadeDone = false;
		}

		if (GUI.Button(stacksButton, locale.getString(32)) && fadeDone)
		{
			menus.PlayClick();
			menus.ShowBuccaneerGame();
			fadeDone = false;
		}

		if (GUI.Button(backButton, locale.getString(36)) && fadeDone)
		{
			menus.PlayClick();
			menus.ShowMainMenu();
			fadeDone = false;
		}

		if (!fadeDone)
		{
			fadeDone = menus.FadeHandler();
		}
	}
}
