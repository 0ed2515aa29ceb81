/*
 * Passes every call straight to Unity's PlayerPrefs under the same key, so these values share one
 * store with any direct PlayerPrefs use. A missing key reads as PlayerPrefs' default: 0, 0 or an
 * empty string.
 */
using UnityEngine;

/// <summary>
/// Settings that survive a restart, kept through PlayerPrefs.
/// </summary>
public static class PlayerSecurePrefs {

	public static bool HasKey (string key) {
		return PlayerPrefs.HasKey(key);
	}

	public static int GetInt (string key) {
		return PlayerPrefs.GetInt(key);
	}

	public static void SetInt (string key, int value) {
		PlayerPrefs.SetInt(key, value);
	}

	public static float GetFloat (string key) {
		return PlayerPrefs.GetFloat(key);
	}

	public static void SetFloat (string key, float value) {
		PlayerPrefs.SetFloat(key, value);
	}

	public static string GetString (string key) {
		return PlayerPrefs.GetString(key);
	}

	public static void SetString (string key, string value) {
		PlayerPrefs.SetString(key, value);
	}
}
