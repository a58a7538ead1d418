// Stand-in for the PlayerPrefsX add-on, not the add-on itself: a float array kept in one
// PlayerPrefs string, each float written so that it reads back exactly.
using System;
using System.Globalization;
using UnityEngine;

public class PlayerPrefsX
{
	public static void SetFloatArray(string key, float[] floatArray)
	{
		PlayerPrefs.SetString(key, string.Join(";", Array.ConvertAll(floatArray, f => f.ToString("R", CultureInfo.InvariantCulture))));
	}

	public static float[] GetFloatArray(string key)
	{
		string text = PlayerPrefs.GetString(key);
		if (text == "")
		{
			return new float[0];
		}
		return Array.ConvertAll(text.Split(';'), s => float.Parse(s, CultureInfo.InvariantCulture));
	}
}
