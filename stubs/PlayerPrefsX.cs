// Stand-in for PlayerPrefsX (the PlayerPrefs extension script): an int array kept in PlayerPrefs under the same key.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static int[] GetIntArray (string key)
	{
		string saved = PlayerPrefs.GetString (key);
		return saved == "" ? new int [0] : Array.ConvertAll (saved.Split (','), int.Parse);
	}

	/// <summary>
	/// Saves a comma-joined string, where the PlayerPrefsX script saves a base64 byte encoding.
	/// </summary>
	public static void SetIntArray (string key, int[] intArray) { PlayerPrefs.SetString (key, string.Join (",", intArray)); }
}
