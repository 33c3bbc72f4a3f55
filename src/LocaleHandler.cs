using System;
using UnityEngine;

public class LocaleHandler : MonoBehaviour {
	private String[] strings;
	public 	TextAsset A;
	public 	TextAsset a;
	public 	TextAsset B;
	public 	TextAsset b;
	public 	TextAsset C;

	/// <summary>
	/// Valid indexes are 0 to 70. Unused slots stay null.
	/// </summary>
	public String getString(Int32 index)
	{
		return strings[index];
	}

	/// <summary>
	/// Any unknown locale falls back to the English asset.
	/// </summary>
	public void loadStrings(String locale)
	{
		Globals.WriteLog("lh.loc=" + locale);
		Int32 whichString = 0;
		TextAsset T;
		switch(locale)
		{
			case "en":
				T = A;
				break;
			case "fr":
				T = B;
				break;
			case "de":
				T = a;
				break;
			case "it":
				T = C;
				break;
			case "es":
				T = b;
				break;
			default:
				T = A;
				break;
		}

		strings = new String[71];

		// Each string is the raw bytes between a pair of double quotes (byte 34), one byte per
		// char. An unmatched final quote reads past the end, and more than 71 quoted strings
		// overflows the array.
		for (Int32 index= 0; index < T.bytes.Length; index++)
		{
			if (T.bytes[index]==34)
			{
				strings[whichString] = String.Empty;
				++index;
				while (T.bytes[index]!=34)
				{
					strings[whichString] += Convert.ToChar(T.bytes[index++]);
				}
				whichString++;
			}
		}

	}

	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
	}

	//special methods

	void ButtonBuyNow()
	{
		Globals.BuyNow();
	}
}
