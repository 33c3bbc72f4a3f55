/*
 * Draws and handles the main menu. Play, options and help appear everywhere; scores, quit,
 * change-player and a player-name label appear only when menus reports a non-mobile platform.
 * Setup stores a default nickname when none exists and must run before OnGUI, which reads menus
 * and locale without a null check. Every button click is ignored until the screen fade finishes.
 */
using System;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	private const String PlayerLabelSuffix = "";

	public 	Rect A;
	public 	Rect a;
	public 	Rect B;
	public 	Rect b;
	public 	Rect C;
	public 	Rect c;
	public 	Rect D;

	private LocaleHandler locale;
	private Menus menus;
	private 	GameObject linkedObject;
	private 	Boolean 	mouseDown = false;
	private Boolean isDesktop;
	private String playerLabel = String.Empty;

	void Start ()
	{
		// These six rects treat x and y as centre fractions of the screen: centre 0.5 and width
		// 0.2 on a 1000-pixel width give x 400 and width 200. D below keeps x and y as its
		// top-left corner.
		A = new Rect((A.x-A.width/2)*Screen.width, (A.y-A.height/2)*Screen.height, A.width*Screen.width, A.height*Screen.height);
		a = new Rect((a.x-a.width/2)*Screen.width, (a.y-a.height/2)*Screen.height, a.width*Screen.width, a.height*Screen.height);
		B = new Rect((B.x-B.width/2)*Screen.width, (B.y-B.height/2)*Screen.height, B.width*Screen.width, B.height*Screen.height);
		b = new Rect((b.x-b.width/2)*Screen.width, (b.y-b.height/2)*Screen.height, b.width*Screen.width, b.height*Screen.height);
		C = new Rect((C.x-C.width/2)*Screen.width, (C.y-C.height/2)*Screen.height, C.width*Screen.width, C.height*Screen.height);
		c = new Rect((c.x-c.width/2)*Screen.width, (c.y-c.height/2)*Screen.height, c.width*Screen.width, c.height*Screen.height);
		D = new Rect(D.x*Screen.width, D.y*Screen.height, D.width*Screen.width, D.height*Screen.height);
	}

	// called by gameManager
	public  void 	Setup(Menus ms)
	{
		menus = ms;
		locale = ms.GetLocale();

		isDesktop = !ms.MobilePlatform();
		if (isDesktop)
		{
			String playerName = PlayerPrefs.GetString(Globals.NICKNAME_1);

			// An empty stored nickname is replaced by the localized guest name, saved both as
			// NICKNAME_1 and as the current user, so LevelSelect's record keys also find a name.
			if (playerName == string.Empty)
			{
				playerName = locale.getString(57); // guest
				PlayerPrefs.SetString(Globals.NICKNAME_1, playerName);
				PlayerPrefs.SetString(Globals.CURRENT_USER, playerName);
			}

			playerLabel = locale.getString(25)+playerName+PlayerLabelSuffix; // %%current user%%
		}
	}

	void OnGUI()
	{
		GUI.skin = menus.GetSettingsGUISkin();
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.font = GUI.skin.customStyles[1].font;
		GUI.skin.label.normal.textColor = Color.white;

		GUI.skin.button.font = GUI.skin.customStyles[0].font;

		if (isDesktop)
		{
			// Four black copies offset one pixel diagonally, then the original colour on top, draw
			// an outlined label.
			Color tOriginal = GUI.skin.label.normal.textColor;
			GUI.skin.label.normal.textColor = Color.black;
			GUI.Label(Globals.AddToRect(D, 1f, 1f), playerLabel);
			GUI.skin.label.normal.textColor = Color.black;
			GUI.Label(Globals.AddToRect(D, -1f, 1f), playerLabel);
			GUI.skin.label.normal.textColor = Color.black;
			GUI.Label(Globals.AddToRect(D, -1f, -1f), playerLabel);
			GUI.skin.label.normal.textColor = Color.black;
			GUI.Label(Globals.AddToRect(D, 1f, -1f), playerLabel);
			GUI.skin.label.normal.textColor = tOriginal;
			GUI.Label(D, playerLabel);
		}

		// On mobile only three buttons show, moved down 50 pixels.
		Single totYOff = 0f;
		if (!isDesktop)
		{
			totYOff = 50f;
		}

		// Despite its name, mouseDown turns true only once FadeHandler reports the fade complete.
		// Each handled click clears it, so the next action waits for the following fade.
		if (GUI.Button(Globals.AddToRect(A, 0f, totYOff), locale.getString(0)) && mouseDown)
		{
			mouseDown = false;
			menus.PlayClick();
			menus.SelectGame();
		}

		if (GUI.Button(Globals.AddToRect(a, 0f, totYOff), locale.getString(1)) && mouseDown)
		{
			mouseDown = false;
			menus.PlayClick();

			menus.ShowOptions();
		}

		if (GUI.Button(Globals.AddToRect(B, 0f, totYOff), locale.getString(2))&& mouseDown)
		{
			mouseDown = false;
			menus.PlayClick();
			menus.ShowHelp();
		}

		if (isDesktop)
		{
			if (GUI.Button(b, locale.getString(3)) && mouseDown)
			{
				mouseDown = false;
				menus.PlayClick();
				menus.ShowScores();
			}

			//quit
			if (Application.platform != RuntimePlatform.IPhonePlayer && GUI.Button(C, locale.getString(4)) && mouseDown) 
			{
				mouseDown = false;
				menus.PlayClick();
				menus.ExitGame();
			}
		}
		GUI.skin.button.font = GUI.skin.customStyles[2].font;

		if (isDesktop && GUI.Button(c, locale.getString(5)) && mouseDown) 
		{
			mouseDown = false;
			menus.PlayClick();

			menus.ShowChangePlayer();
		}

		if (!mouseDown)
		{
			mouseDown = menus.FadeHandler();
		}
	}
}
