/*
 * Draws a paged 3 by 2 grid of level thumbnails, each with its number, a stored best time and a
 * completion icon read from PlayerPrefs, plus paging, start and back buttons. A level starts
 * either on a second click on the same thumbnail within half a second or through the start button;
 * both write the selected index to PlayerPrefs before switching screens. Start converts the
 * inspector rects to pixels, Setup must run before OnGUI draws anything, and no action is taken
 * until menus.FadeHandler reports the fade finished.
 */
using System;
using UnityEngine;

public class LevelSelect : MonoBehaviour {
	private const Single DoubleClickTime = 0.5f;
	internal const String LevelKeyInfix = "LEVEL_KEY_INFIX";
	internal const String BestTimeKeySuffix = "BEST_TIME_KEY_SUFFIX";
	internal const String CompletedKeySuffix = "COMPLETED_KEY_SUFFIX";
	private const String TimeSeparator = ":";

	public TextAsset[] ix;
	public Texture2D[] iy;

	public 	Texture2D[] a;
	public 	Texture2D[] B;

	public 	Texture 	iz;
	public 	Texture 	ja;
	public 	Texture 	jb;
	public 	Texture 	b;

	public 		Rect 		jc;
	public 		Rect 		jd, je;

	public 		Rect 		jf;
	public 		Rect 		C;
	public 		Rect 		c;

	public 		Rect 	D;
	public 		Rect 	d;

	private 	LocaleHandler 	locale;
	private 	Menus 	menus;

	private 	Int32 	selectedLevel;
	private 	Int32 	firstLevel;
	private 	Int32 	previousLevel;

	private 	Boolean 	mouseDown;
	private 	Boolean 	fadeDone;

	private 	Single 	clickTime = -1000f;
	private 	Single 	guiScale = 1f;

	private 	String 	userName = String.Empty;

	// Use this for initialization
	void Start ()
	{
		// Sizes come from texture pixels at a 768-pixel-high reference, so at a Screen.height of
		// 1080 a 300-wide texture becomes 421 pixels. Here y is measured up from the screen
		// bottom, unlike ScaleRect.
		int desiredWidth = Screen.height*iz.width/768;
		int desiredHeight = Screen.height*iz.height/768;

		jc = new Rect(jc.x*Screen.width-desiredWidth/2, Screen.height-jc.y*Screen.height-desiredHeight/2, desiredWidth,desiredHeight);

		c = ScaleRect(c);

		desiredWidth = Screen.height*a[0].width/768;
		desiredHeight = Screen.height*a[0].height/768;
		jf = new Rect(jf.x*Screen.width-desiredWidth/2, Screen.height-jf.y*Screen.height-desiredHeight/2, desiredWidth,desiredHeight);
		C = new Rect(C.x*Screen.width-desiredWidth/2, Screen.height-C.y*Screen.height-desiredHeight/2, desiredWidth,desiredHeight);

		jd = ScaleRect(jd);
		je = ScaleRect(je);
		D = ScaleRect(D);
		d = ScaleRect(d);

		guiScale = Screen.height/ 768.0f;

		selectedLevel = 0;
		firstLevel = 0;

		Globals.WriteLog(selectedLevel.ToString());
	}

	/// <summary>
	/// Treats the rect's x and y as its centre and all four values as screen fractions, returning a
	/// pixel rect.
	/// </summary>
	private Rect ScaleRect(Rect r)
	{
		int desiredWidth = (int) (r.width*Screen.width);
		int desiredHeight = (int) (r.height*Screen.height);

		return new Rect(r.x*Screen.width-desiredWidth/2, r.y*Screen.height-desiredHeight/2, desiredWidth,desiredHeight);
	}

	public void Setup(Menus ms)
	{
		menus = ms;
		locale = ms.GetLocale();

		userName = PlayerPrefs.GetString(Globals.NICKNAME_1);
	}

	void OnGUI()
	{
		if (menus != null)
		{
			GUI.skin = menus.GetGUISkin();
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.DrawTexture(jc, iz);

			GUI.skin.button.font = GUI.skin.customStyles[1].font;

			// Top-left cell: one column step left of c, and up by a row step less half a cell
			// height. Later cells advance by the cell size plus the D spacing.
			Rect rThumb = new Rect(c.x-(c.width+D.x)*1f, c.y-((c.height+D.y)*1.0f-c.height/2), c.width, c.height);

			int whichLevel = 0;
			for (int j=0; j<2; j++)
			{
				for (int i=0; i<3; i++)
				{
					if ((firstLevel+whichLevel)<SolitaireGame.MAX_LEVELS && (firstLevel+whichLevel)<iy.Length)
					{
						Rect thumb = rThumb;
						thumb.x += i*(c.width+D.x);
						thumb.y += j*(c.height+D.y);

						// Update sets mouseDown on a button release, and it is cleared after every
						// pass, so each click is handled in at most one pass.
						if (fadeDone && mouseDown)
						{
							Vector3 mouse = Input.mousePosition;
							mouse.y = Screen.height-mouse.y;
							if (thumb.Contains(mouse))
							{
								previousLevel = selectedLevel;
								selectedLevel = firstLevel + whichLevel;
								// Picking a different thumbnail backdates clickTime by a second,
								// so the first click on a new level never counts as a double
								// click. A second click on the same level under 0.5 s later starts
								// it.
								if (previousLevel != selectedLevel)
								{
									clickTime = Time.time-1f;
								}
								if (Time.time-clickTime < DoubleClickTime)
								{
									menus.PlayClick();
									PlayerPrefs.SetInt(Globals.LEVEL, selectedLevel);
									menus.ShowSolitaireGame();
									fadeDone = false;
									return;
								}
								menus.PlayBeep();
								mouseDown = false;
								clickTime = Time.time;
							}
						}

						GUI.DrawTexture(Globals.AddToRect(thumb, 0f, -10f), selectedLevel==(firstLevel + whichLevel) ?jb:ja);

						Rect card = thumb;
						// Only levels that iy holds a texture for are shown.
						Texture2D t_card = iy[(firstLevel + whichLevel)];
						card.width = t_card.width*guiScale;
						card.height = t_card.height*guiScale;

						card.x += (c.width-card.width)/2;
						card.y += (c.height-card.height)/2;

						GUI.DrawTexture(Globals.AddToRect(card, 0, -7f), t_card);

						thumb.y -= c.height/2-c.height/10;

						Globals.DrawTextWithShadow(Globals.AddToRect(thumb, 0f, -12f), ((firstLevel + whichLevel)+1).ToString());

						// Keys join the player name, the level number counted from 1 and a suffix,
						// so records are kept per player. A missing key reads as 0, which hides
						// the time.
						String key = userName + LevelKeyInfix + ((firstLevel + whichLevel)+1).ToString()
							+ BestTimeKeySuffix;

						Int32 tScore = PlayerPrefs.GetInt(key);

						if (tScore!=0)
						{
							String tScoreString = locale.getString (60);

							// tScore counts seconds: 125 prints as 02:05 after the localized
							// prefix.
							tScoreString += (tScore/60).ToString().PadLeft(2, '0') + TimeSeparator +
								(tScore%60).ToString().PadLeft (2, '0');

							Globals.DrawTextWithShadow(Globals.AddToRect(thumb, 0f, 125f), tScoreString);
						}

						key = userName + LevelKeyInfix + ((firstLevel + whichLevel)+1).ToString() + CompletedKeySuffix;
						Int32 completed = PlayerPrefs.GetInt(key);

						if (completed==1)
						{
							Rect icons = new Rect(thumb.xMin+d.xMin, thumb.yMin+d.yMin,d.width,d.height);
							GUI.DrawTexture(icons, b);
						}

						whichLevel++;
						if (whichLevel==iy.Length)
							break;
					}
				}
			}

			// Clearing here drops a release that landed on no thumbnail.
			mouseDown = false;

			// show buttons
			Texture2D bgN = GUI.skin.button.normal.background, bgH = GUI.skin.button.hover.background;

			if (firstLevel>0)
			{
				GUI.skin.button.normal.background = a[0];
				Texture2D t_button = a[1];

				GUI.skin.button.hover.background = t_button;
				GUI.skin.button.active.background = t_button;

				if (GUI.Button(jf, string.Empty) && fadeDone)
				{
					menus.PlayBeep();
					// Paging moves by six levels, one full grid. The next arrow appears only while
					// levels exist past the current page's sixth slot.
					firstLevel -= 6;
				}
			}

			if (firstLevel<(iy.Length-6))
			{
				GUI.skin.button.normal.background = B[0];
				Texture2D t_button = B[1];

				GUI.skin.button.hover.background = t_button;
				GUI.skin.button.active.background = t_button;

				if (GUI.Button(C, string.Empty) && fadeDone)
				{
					menus.PlayBeep();
					firstLevel +=6 ;
				}
			}

			GUI.skin.button.normal.background = bgN;

			GUI.skin.button.hover.background = bgH;
			GUI.skin.button.active.background = bgH;

			if (GUI.Button(jd, locale.getString(0)) && fadeDone)
			{
				menus.PlayClick();
				PlayerPrefs.SetInt(Globals.LEVEL, selectedLevel);
				menus.ShowSolitaireGame();
				fadeDone = false;
			}

			if (GUI.Button(je, locale.getString(36)) && fadeDone)
			{
				menus.PlayClick();
				menus.SelectGame();
				fadeDone = false;
			}
		}
		// FadeHandler is polled each pass until it reports done. Starting a game or going back
		// resets fadeDone, so clicks wait for the next fade.
		if (!fadeDone)
		{
			fadeDone = menus.FadeHandler();
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonUp(0))
		{
			mouseDown = true;
		}
	}
}
