/*
 * Shows a logo centred and scaled to the screen height, waits for the fade-in, then after a short
 * hold or a click asks Menus for the main menu. OnGUI calls Menus.FadeHandler until it reports the
 * fade-in done. Update then requests the switch once, and FadeHandler, called from OnGUI again,
 * runs the fade-out and destroys this object in doMainMenu.
 */
using UnityEngine;


public class mrIntro : MonoBehaviour {
	
	public Texture2D logo;
	private LocaleHandler locale;
	private Menus menus;
	private Rect mPos;
	private bool fadeDone;
	private float StartScreenTime;
	
	private void Start () {
		// Scales relative to a 768-pixel height: a 1536-pixel screen gives scale 2. Width uses the
		// same factor, so the aspect ratio is kept.
		float scale = (Screen.height / 768f);
		float width = logo.width * scale;
		float height = logo.height * scale;
		mPos = new Rect((Screen.width - width) / 2, (Screen.height - height) / 2, width, height);
	}

	public void Setup(Menus ms)
	{
		menus = ms;
        StartScreenTime = Time.time;
	}
	
	private void OnGUI()
	{
		GUI.DrawTexture(mPos, logo);
		if (!fadeDone)
		{
			fadeDone = menus.FadeHandler();
		}
	}
	
	private void Update() {
        if (fadeDone)
        {
            // StartScreenTime is taken in Setup, so time spent fading in counts toward the 1.5
            // seconds.
            if (Time.time - StartScreenTime > 1.5f || Input.GetMouseButtonUp(0))
            {
                menus.ShowMainMenu();
                // Cleared so that ShowMainMenu is requested only once and OnGUI resumes calling
                // FadeHandler, which carries out the fade-out.
                fadeDone = false;
            }
        }
	}
}
