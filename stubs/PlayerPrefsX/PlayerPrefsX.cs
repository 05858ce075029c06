// Stand-in for PlayerPrefsX: int arrays kept in PlayerPrefs as comma-separated strings.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
		return true;
	}

	/// <summary>The stored array, or defaultSize copies of defaultValue when the key is not there.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			int[] d = new int[defaultSize];
			for (int i = 0; i < defaultSize; i++) d[i] = defaultValue;
			return d;
		}
		string s = PlayerPrefs.GetString(key);
		return s.Length == 0 ? new int[0] : Array.ConvertAll(s.Split(','), int.Parse);
	}
}
