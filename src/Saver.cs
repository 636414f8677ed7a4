/*
 * Reads and writes typed values through Unity's PlayerPrefs with a default for each missing key,
 * storing a bool as int 1 or 0 and a date as text.
 */
using System;
using UnityEngine;

// The save store: typed values over PlayerPrefs. A missing key reads as "", 0, false or DateTime.MinValue.
public static class Saver
{
	public static string Get(string key) { return PlayerPrefs.GetString(key, string.Empty); }
	public static int GetInt(string key) { return PlayerPrefs.GetInt(key, 0); }
	public static float GetFloat(string key) { return PlayerPrefs.GetFloat(key, 0f); }
	public static bool GetBoolean(string key) { return PlayerPrefs.GetInt(key, 0) == 1; }

	public static DateTime GetDate(string key)
	{
		DateTime date;
		// Text that fails to parse, including an empty value, gives DateTime.MinValue; parsing
		// follows the current culture.
		return DateTime.TryParse(Get(key), out date) ? date : DateTime.MinValue;
	}

	public static void Set(string key, string value) { PlayerPrefs.SetString(key, value); }
	public static void Set(string key, int value) { PlayerPrefs.SetInt(key, value); }
	public static void Set(string key, float value) { PlayerPrefs.SetFloat(key, value); }
	public static void Set(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
	public static void Save() { PlayerPrefs.Save(); }
}
