/*
 * Builds a vertical, screen-centred column of localized buttons from a list of menu ids. Setup
 * must run first; MenuGui, called each GUI pass, then returns the clicked id or -1.
 */
using System;
using UnityEngine;

public class InGameMenu : MonoBehaviour
{
	public 		Rect A;
	private Menus menus;
	private LocaleHandler locale;

	private int[] menuIds;
	private Rect[] buttonRects;
	private String[] buttonLabels;

	// Use this for initialization
	void Start ()
	{
	}

	public void Setup(Menus ms, int[] menuIDs)
	{
		menus = ms;
		locale = ms.GetLocale();

		menuIds = new int[menuIDs.Length];
		buttonRects = new Rect[menuIDs.Length];
		buttonLabels = new String[menuIDs.Length];

		// A.x acts as the gap and A.height as the button height, both as screen fractions. With
		// height 0.1 and gap 0.02, three buttons start at 0.38 and two at 0.44, so the stack
		// centres on 0.5.
		Single startY = 0.5f-(A.height+A.x)*(menuIDs.Length/2)+((menuIDs.Length&1)==1?0:(A.x+A.height)/2);

		for (int i=0; i<menuIDs.Length; i++)
		{
			menuIds[i] = menuIDs[i];
			buttonRects[i] = ScaleRect(0.5f, startY+i*(A.x+A.height), A.width, A.height);
			buttonLabels[i] = locale.getString(menuIDs[i]);
		}
	}

	private Rect ScaleRect(Single x, Single y, Single width, Single height)
	{
		int realWidth = (int) (width*Screen.width);
		int realHeight = (int) (height*Screen.height);

		return new Rect(x*Screen.width-realWidth/2, y*Screen.height-realHeight/2, realWidth, realHeight);
	}

	public int MenuGui()
	{
		menus.DrawFadedBackground();

		for (int i=0; i<buttonRects.Length; i++)
		{
			if (GUI.Button(buttonRects[i],buttonLabels[i]))
			{
				return menuIds[i];
			}
		}

		return -1;
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
