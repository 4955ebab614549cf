// Stand-in for the outside script PlayerPrefsX: an int array is kept in PlayerPrefs as one string of
// comma-separated ints (for example Scores4=420,300,150).
using System;
using UnityEngine;

public static class PlayerPrefsX {
	// The ints stored under key; an empty array when the key is missing.
	public static int[] GetIntArray(string key) {
		string value = PlayerPrefs.GetString(key);
		return value.Length == 0 ? new int[0] : Array.ConvertAll(value.Split(','), s => int.Parse(s.Trim()));
	}
}
