/*
 * Draws a modal box over a dimmed screen with a localized message and a row of buttons, and
 * reports which button was clicked. Setup must run once before MessageBoxGui. It turns the
 * inspector rects, given as screen fractions, into pixels and looks up every string through the
 * Menus locale. The caller then calls MessageBoxGui from OnGUI each frame and acts on the id it
 * returns.
 */
using UnityEngine;

public class MessageBox : MonoBehaviour
{
	public Texture2D boxBackground;
	
	/// <summary>
	/// The inspector values are screen fractions with x and y as the centre. Setup overwrites them
	/// with pixel rects, so Setup must not run twice on one instance.
	/// </summary>
	public Rect backgroundBox;
	public Rect boxText;
	/// <summary>
	/// Serves only as a template: x is the gap between buttons, width is each button's width, and y
	/// is the row's centre height.
	/// </summary>
	public Rect buttonBase;
	
	private Menus menus;
	private LocaleHandler locale;
	
	private int[] menuIDs;
	private Rect[] buttonRects;
	private string[] menubuttonTexts;
	
	private string boxMessage;
	
	private void Start ()
	{
	}
	
	public void Setup(Menus ms, int messageID, int[] menuIDs)
	{
		menus = ms;
		locale = ms.GetLocale();
		this.menuIDs = new int[menuIDs.Length];
		buttonRects = new Rect[menuIDs.Length];
		menubuttonTexts = new string[menuIDs.Length];
		
		boxMessage = locale.getString(messageID);
		
		backgroundBox = this.ScaleRect(backgroundBox.x,backgroundBox.y,backgroundBox.width,backgroundBox.height);
		boxText = this.ScaleRect(boxText.x,boxText.y,boxText.width,boxText.height);
		
		// Gives the centre fraction of the first button, with step = x + width. Example: with step
		// 0.3, three buttons give 0.5 - 0.3 = 0.2, so centres fall at 0.2, 0.5 and 0.8. Two
		// buttons give 0.5 - 0.3 + 0.15 = 0.35, so centres fall at 0.35 and 0.65.
		float buttonOffset = 0.5f - ((buttonBase.width + buttonBase.x) * (menuIDs.Length / 2)) + ((menuIDs.Length % 2 == 1 ? 0f : (buttonBase.x + buttonBase.width) / 2f));
		for (int i = 0; i < menuIDs.Length; i++)
		{
			this.menuIDs[i] = menuIDs[i];
			buttonRects[i] = ScaleRect(buttonOffset + (((buttonBase.x + buttonBase.width) * i)),buttonBase.y,buttonBase.width,buttonBase.height);
			menubuttonTexts[i] = locale.getString(menuIDs[i]);
			Globals.WriteLog(buttonRects[i].ToString() + " - " + menubuttonTexts[i].ToString());
		}
	}
	
	private Rect ScaleRect(float x, float y, float width, float height)
	{
		// Sizes are truncated to whole pixels and the rect is centred on (x, y). Example: on a
		// 1024x768 screen, (0.5, 0.5, 0.4, 0.2) gives width 409 and height 153, and left 512 - 204
		// = 308, top 384 - 76 = 308.
		int tempWidth = (int)(width * Screen.width);
		int tempHeight = (int)(height * Screen.height);
		return new Rect(((x * Screen.width) - (tempWidth / 2)), ((y * Screen.height) - (tempHeight / 2)), tempWidth, tempHeight);
	}
	
	/// <summary>
	/// Returns the menuIDs entry of the button clicked during this call, or -1 when there is none.
	/// With an empty menuIDs it always returns -1.
	/// </summary>
	public int MessageBoxGui()
	{
		menus.DrawFadedBackground();
		
		GUI.DrawTexture(backgroundBox, boxBackground);
		Color oldColour = GUI.skin.label.normal.textColor;
		GUI.skin.label.normal.textColor = Color.black;
		// The message is drawn twice: first in black at the rect from Globals.AddToRect(boxText,
		// 1, 1), then in the skin's own colour at boxText. The shared label colour is restored
		// between the two draws.
		GUI.Label(Globals.AddToRect(boxText, (1.0f), (1.0f)), boxMessage);
		GUI.skin.label.normal.textColor = oldColour;
		GUI.Label(boxText, boxMessage);
		
		for (int i = 0; i < buttonRects.Length; i++)
		{
			if (GUI.Button(buttonRects[i], menubuttonTexts[i]))
			{
				return menuIDs[i];
			}
		}
		return -1;
	}
	
	
	private void Update ()
	{
	}
}
