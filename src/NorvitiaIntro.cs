/*
 * Shows a logo centred and scaled to the screen height. Once the fade finishes, it moves to the
 * next screen after 1.5 seconds from Setup or on a mouse release. Setup must run before OnGUI.
 */
using System;
using UnityEngine;

public class NorvitiaIntro : MonoBehaviour 
{
	public  		Texture2D A;
	private LocaleHandler locale;
	private Menus menus;

	private Rect logoRect;
	private Boolean fadeDone;

	private Single startTime;

	// Use this for initialization
	void Start ()
	{
		// At a height of 1080 pixels, a 512-wide logo draws 720 wide.
		Single scale = Screen.height/768.0f;

		Single width = A.width*scale;
		Single height = A.height*scale;

		Single centerx = (Screen.width-width)/2;
		Single centery = (Screen.height-height)/2;

		logoRect = new Rect(centerx, centery, width, height);
	}

	public void Setup(Menus ms)
	{
		menus = ms;
		startTime = Time.time;
	}

	void OnGUI()
	{
		GUI.DrawTexture(logoRect, A);

		if (!fadeDone)
		{
			fadeDone = menus.FadeHandler();
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (fadeDone)
		{
			if ((Time.time-startTime > 1.5f) || Input.GetMouseButtonUp(0))
			{
				menus.ShowmrLogoScreen();
				fadeDone = false;
			}
		}
	}
}
