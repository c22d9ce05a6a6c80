using UnityEngine;

/// <summary>
/// Booleans in PlayerPrefs, stored as 1 and 0.
/// </summary>
public static class PlayerPrefsX
{
	public static void SetBool (string key, bool value)
	{
		PlayerPrefs.SetInt (key, value ? 1 : 0);
	}

	public static bool GetBool (string key)
	{
		return PlayerPrefs.GetInt (key) == 1;
	}
}
