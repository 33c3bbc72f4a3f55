using UnityEngine;


public class mrIntro : MonoBehaviour {
	
	public Texture2D logo;
	private LocaleHandler locale;
	private Menus menus;
	private Rect mPos;
	private bool scoringIn;
	private float StartScreenTime;
	
	private void Start () {
		float s = (Screen.height / 768f);
		float x = logo.width * s;
		float y = logo.height * s;
		// Scales the logo against a screen height of 768 and centres it on the screen.
		mPos = new Rect((Screen.width - x) / 2, (Screen.height - y) / 2, x, y);
	}

	public void Setup(Menus ms)
	{
		menus = ms;
        StartScreenTime = Time.time;
	}
	
	private void OnGUI()
	{
		GUI.DrawTexture(mPos, logo);
		if (!scoringIn)
		{
			scoringIn = menus.FadeHandler();
		}
	}
	
	private void Update() {
        if (scoringIn)
        {
            // Once the fade-in is done, the logo stays up until 1.5 seconds after Setup or until a
            // click, whichever comes first.
            if (Time.time - StartScreenTime > 1.5f || Input.GetMouseButtonUp(0))
            {
                menus.ShowMainMenu();
                scoringIn = false;
            }
        }
	}
}
