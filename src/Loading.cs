using System;
using UnityEngine;

public class Loading : MonoBehaviour {
	private  Boolean 	loaded;

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () {
		if (!loaded)
		{
			loaded = true;
			// Loads the main menu once, on the first frame. The flag keeps later frames from
			// calling it again.
			Application.LoadLevel(Globals.MAIN_MENU);
		}
	}

}
