/*
 * Wraps Unity's PlayerPrefs with typed getters and setters keyed by the Key constants; writes go
 * to disk when Save is called or the app quits.
 */
using UnityEngine;

/// <summary>
/// The player's values kept on the device (settings, request queues, shown notices), in player
/// prefs. Reset drops them all when the player's identity changes.
/// </summary>
public static class PlayerKeyValue
{
    public static class Key
    {
        public const string SoundDisabled = "SoundDisabled";
        public const string MusicDisabled = "MusicDisabled";
        public const string NotificationsDisabled = "NotificationsDisabled";
        public const string SocialAutoSignInDisabled = "SocialAutoSignInDisabled";
        public const string ShownFBIncentiveInRegionList = "ShownFBIncentiveInRegionList";
        public const string SentRequests = "SentRequests";
        public const string DailyChallenge = "DailyChallenge";
        public const string PersistentRequests = "PersistentRequests";
    }

    /// <summary>
    /// A missing key reads as an empty string, so an unset key can't be told from one set to "".
    /// </summary>
    public static string GetStringValue(string key)
    {
        return PlayerPrefs.GetString(key, string.Empty);
    }

    public static void SetStringValue(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    /// <summary>
    /// A missing key reads as 0, which is also what SetBoolValue writes for false.
    /// </summary>
    public static int GetIntValue(string key)
    {
        return PlayerPrefs.GetInt(key, 0);
    }

    public static void SetIntValue(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    /// <summary>
    /// Stores true as 1 and false as 0; with no bool getter, read it back through GetIntValue.
    /// </summary>
    public static void SetBoolValue(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static void DeleteValue(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }

    public static void Reset()
    {
        // DeleteAll clears every PlayerPrefs key of the app, not only those listed in Key.
        PlayerPrefs.DeleteAll();
    }
}
