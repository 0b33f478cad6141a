// Stand-in for the PlayerPrefsX helper (typed values over PlayerPrefs); not the original helper.
using UnityEngine;

public static class PlayerPrefsX {
	public static int GetInt (string key, int defaultValue) {
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	// A bool is kept as the int 1 (true) or 0 (false).
	public static bool GetBool (string key, bool defaultValue) {
		if (!PlayerPrefs.HasKey(key))
			return defaultValue;
		return PlayerPrefs.GetInt(key) == 1;
	}

	public static void SetBool (string key, bool value) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}
