/*
 * Draws the menu's help screen with IMGUI. Setup must run before the first OnGUI, because OnGUI
 * uses the menus and locale references without a null check. Start converts the inspector rects,
 * given as screen fractions, into pixels once. Each frame OnGUI draws the background, the help
 * image, a shadowed label and a Back button. The button returns to the main menu only after the
 * menus' fade handler reports that it is done.
 */
using UnityEngine;

public class Help : MonoBehaviour
{
    public Texture screenTexture;
    public Texture backgroundTexture;
    public Texture backTexture;
    public Rect texturePos;
    public Rect backgroundTexturePos;
    public Rect backPos;
    public Rect label;
    public Rect labelBack;

    private LocaleHandler locale;
    Menus menus;
    bool fadeDone = false;
	
    // Use this for initialization
    void Start 	() 
	{
        int w = (int)(backgroundTexturePos.width * Screen.width);
        int h = (int)(backgroundTexturePos.height * Screen.height);
        // x and y are the centre as screen fractions, and width and height are fractions of the
        // screen.
        backgroundTexturePos = new Rect(backgroundTexturePos.x * Screen.width - w / 2, backgroundTexturePos.y * Screen.height - h / 2, w, h);

        // The image keeps its pixel aspect and scales with the screen height against 768; a
        // 400x300 texture on a 1536-high screen becomes 800x600, and its y is measured up from the
        // bottom.
        w = Screen.height * screenTexture.width / 768;
        h = Screen.height * screenTexture.height / 768;
        texturePos = new Rect(texturePos.x*Screen.width - w / 2, Screen.height-texturePos.y*Screen.height - h / 2, w, h);

        backPos = new Rect((backPos.x - backPos.width / 2f) * Screen.width, (backPos.y - backPos.height / 2f) * Screen.height, backPos.width * Screen.width, backPos.height * Screen.height);
        label = Globals.ScaleRect(label);
        labelBack = Globals.ScaleRect(labelBack);
    }

    void OnGUI()
    {
        GUI.skin 						= menus.GetGUISkin();
        GUI.DrawTexture(backgroundTexturePos, backgroundTexture);
		GUI.DrawTexture(texturePos, screenTexture);
		GUI.DrawTexture(labelBack, backTexture);
		GUI.skin.button.font			= GUI.skin.customStyles[1].font;
		
        TextAnchor  oldAlign 			= GUI.skin.label.alignment;
        GUI.skin.label.alignment 		= TextAnchor.UpperLeft;
        Color c 						= GUI.skin.label.normal.textColor;
		GUI.skin.label.normal.textColor	= Color.black;
		// The same shadow technique as DrawTextWithShadow, done inline so the UpperLeft alignment
		// applies to both draws.
		GUI.Label(Globals.AddToRect(label, 1.0F, 1.0F), locale.getString(56));
        GUI.skin.label.normal.textColor = c;
        GUI.Label(label, locale.getString(56));
        GUI.skin.label.alignment 		= oldAlign;
		
		// GUI.Button is evaluated first, so the button is drawn every frame even during the fade,
		// but clicks count only after fadeDone; resetting it makes the next visit fade again.
		if (GUI.Button(backPos, locale.getString(6)) && fadeDone == true)
        {
			menus.PlayClick();
			menus.ShowMainMenu ();
            fadeDone = false;
		}
		
		if (fadeDone == false)
		{
			fadeDone = menus.FadeHandler();
		}
    }
    
    public void Setup(Menus ms)
    {
        menus = ms;
        locale = ms.GetLocale();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
