/*
 * Static pass-through to Unity PlayerPrefs for reading and writing strings and ints and deleting
 * keys; reads return the given default when the key is absent.
 */
using UnityEngine;

namespace TorneVik.Client.Services
{
    public static class TorneVikPlayerPrefs
	{
		public static string GetString(string key, string defaultValue)
		{
			return PlayerPrefs.GetString(key, defaultValue);
		}
		
		public static void SetString(string key, string newValue)
		{
			PlayerPrefs.SetString(key, newValue);
		}
		
		public static int GetInt(string key, int defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue);
		}
		
		public static void SetInt(string key, int newValue)
		{
			PlayerPrefs.SetInt(key, newValue);
		}
		
		public static void DeleteKey(string key)
		{
			PlayerPrefs.DeleteKey(key);
		}
	}
}
