// Stand-in for the Cymetec platform SDK (Cymetec): analytics, push notifications, deep links, help desk,
// permissions, ads and experiments. A service that is not rebuilt: events and settings are logged, no push
// arrives, a deep link only when a test or script opens one, no ad is ever filled, permissions are not
// granted and experiment variables keep their defaults.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>Android permissions the platform SDKs check and request; named without a namespace by their callers.</summary>
public enum DangerousAndroidPermission
{
    WRITE_EXTERNAL_STORAGE
}

namespace Cymetec
{
    public static class CymetecPlatformEnums
    {
        public enum Gender
        {
            Unknown,
            Male,
            Female
        }
    }

    public class CymetecPlatform
    {
        private static readonly CymetecPlatform _instance = new CymetecPlatform();

        private CymetecPlatform()
        {
            AdsManager = new AdsManager();
            experimentsService = new ExperimentsService();
        }

        public static CymetecPlatform Instance { get { return _instance; } }

        public AdsManager AdsManager { get; private set; }
        public ExperimentsService experimentsService { get; private set; }

        public event Action<Uri> OnDeepLinkRequested;
        public event Action<int> OnHelpNotificationCountReceived;
        public event Action<Dictionary<string, object>> OnRemoteNotificationDataReceived;
        public event Action OnVariablesLoaded;

        /// <summary>The dictionary as alternating keys and values.</summary>
        public static object[] Flatten(Dictionary<string, object> dictionary)
        {
            if (dictionary == null)
            {
                return new object[0];
            }
            return dictionary.SelectMany(pair => new object[] { pair.Key, pair.Value }).ToArray();
        }

        internal static void Log(string what, params object[] values)
        {
            Debug.Log("Cymetec: " + what + " " + string.Join(", ", values.Select(Describe)));
        }

        private static string Describe(object value)
        {
            var dictionary = value as IDictionary<string, object>;
            if (dictionary != null)
            {
                return "{" + string.Join(", ", dictionary.Select(p => p.Key + "=" + p.Value)) + "}";
            }
            var array = value as object[];
            return array != null ? "[" + string.Join(", ", array) + "]" : Convert.ToString(value);
        }

        public bool CheckPermission(DangerousAndroidPermission permission)
        {
            return false;
        }

        public void StartupComplete()
        {
            Log("startup complete");
        }

        private readonly List<Uri> _heldDeepLinks = new List<Uri>();
        private bool _readyForDeepLinks;

        /// <summary>
        /// The game may now be handed deep links: those that came before are handed over.
        /// </summary>
        public void SetReadyForDeepLinks()
        {
            _readyForDeepLinks = true;
            List<Uri> held = new List<Uri>(_heldDeepLinks);
            _heldDeepLinks.Clear();
            held.ForEach(HandDeepLink);
        }

        /// <summary>
        /// The device opens the game with a link (a test's or a script's doing, as no device is here);
        /// it is held until the game is ready for deep links.
        /// </summary>
        public void OpenDeepLink(Uri link)
        {
            if (_readyForDeepLinks)
            {
                HandDeepLink(link);
            }
            else
            {
                _heldDeepLinks.Add(link);
            }
        }

        private void HandDeepLink(Uri link)
        {
            Log("deep link", link);
            if (OnDeepLinkRequested != null)
            {
                OnDeepLinkRequested(link);
            }
        }

        public void TryToApproveNotifications()
        {
            Log("notifications approval requested");
        }

        public void ScheduleLocalPushNotification(string message, int secondsUntilShown)
        {
            Log("local push scheduled", message, secondsUntilShown);
        }

        public void ClearLocalPushNotifications()
        {
            Log("local pushes cleared");
        }

        public void ShowHelp()
        {
            Log("help requested");
        }

        public void UpdateHelpNotificationCount()
        {
        }

        public void ExecuteMessageAction(string action)
        {
            Log("message action", action);
        }

        public void SetProfileUserId(string userId, bool isPayer = false)
        {
            Log("profile user id", userId);
        }

        public void SetProfileFacebookId(string facebookId)
        {
            Log("profile facebook id", facebookId);
        }

        public void RemoveProfileFacebookId()
        {
            Log("profile facebook id removed");
        }

        public void TrackAppOpen(Dictionary<string, object> parameters)
        {
            Log("app open", parameters);
        }

        public void TrackLogin(string method)
        {
            Log("login", method);
        }

        public void TrackConnect(string network, string firstName, string lastName, CymetecPlatformEnums.Gender gender,
            int birthYear, int birthMonth, int birthDay, string networkUserId, string email)
        {
            Log("connect", network, networkUserId);
        }

        public void TrackCustomEvent(string eventName, Dictionary<string, object> parameters, bool trackMarketing = true)
        {
            Log("event " + eventName, parameters);
        }

        public void TrackViral(string viralType, Dictionary<string, object> parameters)
        {
            Log("viral " + viralType, parameters);
        }

        public void TrackFteFlow(int step, bool fteComplete, bool skipped, int duration, Dictionary<string, object> extras)
        {
            Log("fte flow", step, fteComplete, skipped, duration, extras);
        }

        public void TrackGameTransaction(string transactionType, string description, string transactionId, string itemId, int quantity, object[] extras)
        {
            Log("game transaction " + transactionType, description, transactionId, itemId, quantity, extras);
        }

        public void TrackPayment(bool success, string error, int amountLocal, int amountUs, string localCurrencyName, string special,
            string specialId, string sku, string bundleId, string paymentId, string context, object[] extras)
        {
            Log("payment", success, error, amountUs, sku, paymentId, context, extras);
        }
    }

    public class AnalyticsService
    {
        private static readonly AnalyticsService _instance = new AnalyticsService();

        public static AnalyticsService Instance { get { return _instance; } }

        public void SetDeviceProperty(string name, object value)
        {
            CymetecPlatform.Log("device property " + name, value);
        }
    }

    /// <summary>Experiments with no server: the variables are their defaults, available from the start.</summary>
    public class ExperimentsService
    {
        public bool AreVariablesLoaded { get { return true; } }

        public void TrackCustomEvent(string eventName, Dictionary<string, object> parameters)
        {
            CymetecPlatform.Log("experiment event " + eventName, parameters);
        }
    }
}
