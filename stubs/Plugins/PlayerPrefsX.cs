// Stand-in for the PlayerPrefsX plug-in: arrays kept in PlayerPrefs as JSON.
using System;
using System.Text.Json;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetStringArray(string key, string[] stringArray) => PlayerPrefs.SetString(key, JsonSerializer.Serialize(stringArray));
	public static string[] GetStringArray(string key) => Get<string>(key);
	public static void SetIntArray(string key, int[] intArray) => PlayerPrefs.SetString(key, JsonSerializer.Serialize(intArray));
	public static int[] GetIntArray(string key) => Get<int>(key);

	// A key never set reads as an empty array.
	static T[] Get<T>(string key) => PlayerPrefs.HasKey(key) ? JsonSerializer.Deserialize<T[]>(PlayerPrefs.GetString(key)) : Array.Empty<T>();
}
