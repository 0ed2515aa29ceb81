/*
 * Static string lookup: a missing key or an unset dictionary throws, and Get returns the default,
 * or the key itself.
 */
using UnityEngine;

[System.Serializable]
public class Localization : MonoBehaviour {

	public static System.Collections.Generic.Dictionary<string, string> dictionary;
 	public static bool parsed;

	public static string Get (string key) {
		return Get(key, key);
	}
	public static string Get (string key, string defaultValue) {
		try {
			return dictionary[key];
		} catch (System.Exception e) {
			return defaultValue;
		}
	}
}
