using UnityEngine;

/// <summary>
/// Decides once, per install, whether the phone is slow, and stores the answer in PlayerPrefs under
/// "DeviceQualityManager.Slow".
/// </summary>
public static class DeviceQualityManager
{
    private static bool _isInitialized;

    public static void Init()
    {
        _isInitialized = true;

        // Check whether any previous value has been stored. On first run we need to generate some data.
        if (PlayerPrefs.HasKey("DeviceQualityManager.Slow"))
        {
            // Restore previously saved value from PlayerPrefs
            _isSlowDevice = PlayerPrefs.GetInt("DeviceQualityManager.Slow") == 1;
        }
        else
        {
            // Goes through the setter so the result is written to PlayerPrefs, and later sessions
            // skip the Android call.
            IsSlowDevice = ComputeIsSlowDevice();
        }

        Debug.Log($"DeviceQualityManager: Running with IsSlowDevice == {IsSlowDevice}");
    }

    public static bool IsSlowDevice
    {
        get
        {
            // Init runs on first read, so callers never have to call it themselves.
            if (!_isInitialized)
            {
                Init();
            }

            return _isSlowDevice;
        }

        private set
        {
            Debug.Log($"DeviceQualityManager: IsSlowDevice set to {value}");

            _isSlowDevice = value;

            // Persist the value between sessions
            PlayerPrefs.SetInt("DeviceQualityManager.Slow", value ? 1 : 0);
        }
    }

    /// <summary>
    /// Check whether we're running on a "slow" device.
    /// Useful to deactivate some components that can impact performance.
    /// </summary>
    /// <returns>True if we should play it safe with rendering performance.</returns>
    private static bool ComputeIsSlowDevice()
    {
        Debug.Log("DeviceQualityManager: Computing device quality...");

        bool result = false;

        // Uses the Facebook device utility to get the device year (https://github.com/facebookincubator/facebook-device-yearclass)
        using (var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            var currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            var context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
            using (var deviceYearClass = new AndroidJavaClass("com.facebook.device.yearclass.YearClass"))
            {
                int year = deviceYearClass.CallStatic<int>("get", context);
                Debug.Log($"DeviceQualityManager: Device year is {year}");
                // Years of 2000 or earlier count as unknown and are treated as fast. For example
                // 2013 is slow and 2014 is fast.
                result = (year > 2000 && year <= 2013); // Old devices will be flagged slow, while we assume newer devices are powerful
            }
        }

        return result;
    }

    public static bool IsCrippledDevice
    {
        get
        {
            bool result = false;

            if (_isFirstCheckForCrippledDevice)
            {
                _isFirstCheckForCrippledDevice = false;
            }

            return result;
        }
    }
    public static bool IsIPad
    {
        get
        {
            bool result = false;

            return result;
        }
    }
    /// <summary>
    /// Defaults to slow, but Init always replaces this value before it is read.
    /// </summary>
    private static bool _isSlowDevice = true;
    private static bool _isFirstCheckForCrippledDevice = true;
}
