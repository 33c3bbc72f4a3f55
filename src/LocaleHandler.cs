/*
 * Loads the UI strings for a locale code from one of five text assets, with unknown codes using
 * the "en" asset. getString then serves them by index, so loadStrings must run first.
 */
using System;
using UnityEngine;

public class LocaleHandler : MonoBehaviour {
	private String[] strings;
	public 	TextAsset A;
	public 	TextAsset a;
	public 	TextAsset B;
	public 	TextAsset b;
	public 	TextAsset C;

	public String getString(Int32 index)
	{
		return strings[index];
	}

	public void loadStrings(String locale)
	{
		Globals.WriteLog("lh.loc=" + locale);
		Int32 whichString = 0;
		TextAsset textAsset;
		switch(locale)
		{
			case "en":
				textAsset = A;
				break;
			case "fr":
				textAsset = B;
				break;
			case "de":
				textAsset = a;
				break;
			case "it":
				textAsset = C;
				break;
			case "es":
				textAsset = b;
				break;
			default:
				textAsset = A;
				break;
		}

		strings = new String[71];

		// Each string is the bytes between a pair of bytes equal to 34, taken in file order, one
		// char per byte. Bytes outside pairs are skipped.
		for (Int32 index= 0; index < textAsset.bytes.Length; index++)
		{
			if (textAsset.bytes[index]==34)
			{
				strings[whichString] = String.Empty;
				++index;
				while (textAsset.bytes[index]!=34)
				{
					strings[whichString] += Convert.ToChar(textAsset.bytes[index++]);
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
