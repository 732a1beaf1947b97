/*
 * Schedules and clears local push notifications around app lifecycle events and turns platform
 * deep links into game commands. Scheduling stays blocked until StartupCompleteEvent sets
 * CanScheduleNotifications. Two flags stop the lives and 24-hour reminders from being scheduled
 * twice until ClearLocalNotifications resets them. Deep links arrive through a platform callback,
 * are queued and announced with DeepLinkReceivedEvent. They become commands only when
 * ProcessPendingDeepLinks is called.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using EvtaTix.Constants;
using EvtaTix.Utilities;
using Cymetec;

public class NotificationsManager : SingletonGameObject<NotificationsManager>
{
    /// <summary>
    /// Lowercased member names are matched against the first path segment of a deep link.
    /// </summary>
    private enum Destination
    {
        Popup,
        Social,
        Region
    }
    
    /// <summary>
    /// Lowercased member names are matched against the second segment of a popup link, for example
    /// "store".
    /// </summary>
    private enum AvailablePopup
    {
        Store,
        Runnerselect
    }
    
    /// <summary>
    /// Holds links until ProcessPendingDeepLinks runs, in arrival order.
    /// </summary>
    private List<Uri> _pendingDeepLinkRequests = new List<Uri>();

    /// <summary>
    /// True after a successful lives reminder; blocks rescheduling until ClearLocalNotifications.
    /// </summary>
    private bool IsLivesNotificationScheduled { get; set; }

    private bool Is24HourNotificationScheduled { get; set; }

    public bool CanScheduleNotifications { get; set; }

    public int RequestOptInAfterLevelDisplayNumber { get; set; }

    /// <summary>
    /// Suffix appended to 24-hour reminder keys; defaults to "A" on first use when empty.
    /// </summary>
    private string LocalNotificationTextVariant { get; set; }

    public NotificationsManager()
    {
    }

    private void Awake()
    {
        // Do not schedule local notifications until the game has actually loaded and the player is playing it
        CanScheduleNotifications = false;
    }

    private void Start()
    {
        RegisterEventHandlers();
        Events.Instance.AddListener<AppEvent>(OnAppEvent);
        Events.Instance.AddListener<StartupCompleteEvent>(OnStartupComplete);
    }

    private void OnApplicationQuit()
    {
        RemoveEventHandlers();
    }

    /// <summary>
    /// On quit the handlers were already removed in OnApplicationQuit, so they are removed here
    /// only for other destruction.
    /// </summary>
    public override void OnDestroy()
    {
        if (!GameManager.ApplicationQuitting)
        {
            RemoveEventHandlers();
        }

        base.OnDestroy();
    }

    /// <summary>
    /// Both reminders are rescheduled on Close and Terminated. The clear runs first because it
    /// resets the scheduled flags that would otherwise skip scheduling.
    /// </summary>
    private void OnAppEvent(AppEvent msg)
    {
        switch (msg.EventType)
        {
            case AppEvent.Type.Start:
            case AppEvent.Type.Open:
                ClearLocalNotifications();
                break;
            case AppEvent.Type.Close:
            case AppEvent.Type.Terminated:
                ClearLocalNotifications();
                ScheduleLivesRefilledNotification();
                Schedule24HourReturnNotification();
                break;
        }
    }

    public void RequestNotificationsPermission()
    {
        CymetecPlatform.Instance.TryToApproveNotifications();
    }

    private void OnStartupComplete(StartupCompleteEvent ev)
    {
        // Scheduling notifications from here on, otherwise we risk scheduling a notification
        // for the Lives 24H before the game starts without them.
        CanScheduleNotifications = true;
    }

    private void RegisterEventHandlers()
    {
        CymetecPlatform.Instance.OnRemoteNotificationDataReceived += HandleRemoteNotificationData;
        CymetecPlatform.Instance.OnDeepLinkRequested += HandleDeepLink;

        // Called after the handlers are attached, so a link delivered on readiness already has a
        // handler.
        CymetecPlatform.Instance.SetReadyForDeepLinks();
    }

    private void RemoveEventHandlers()
    {
        CymetecPlatform.Instance.OnRemoteNotificationDataReceived -= HandleRemoteNotificationData;
        CymetecPlatform.Instance.OnDeepLinkRequested -= HandleDeepLink;
    }

    /// <summary>
    /// Skipped when already scheduled, before startup completes, or while the player still has
    /// lives.
    /// </summary>
    public void ScheduleLivesRefilledNotification()
    {
        if (IsLivesNotificationScheduled)
        {
            return;
        }

        if (!CanScheduleNotifications)
        {
            return;
        }

        if (SingletonGameObject<PlayerPersistenceManager>.Instance.HasLives)
        {
            return;
        }

        // With MaxNumLives 5 and CurrentLives 0 the offset is 4, giving four refill intervals; the
        // Max call keeps the offset from going below zero.
        int livesToRefillOffset =
            Math.Max(
                SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerLives.MaxNumLives -
                SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentLives - 1, 0);

        // Subtraction of the offset is because if befor adding its going to give one life 
        // to the player as Lives Script adding one lives then if less than 5.
        double secondsUntilTimeout = Constants.LifeRefillInterval.TotalSeconds * livesToRefillOffset;

        string localizedTerm = ScriptLocalization.Get("Local_Notif_Lives_Full");

        // Stays false if scheduling was refused, so a later close can try again.
        IsLivesNotificationScheduled = ScheduleLocalNotification(localizedTerm, (int)secondsUntilTimeout);
    }

    public void Schedule24HourReturnNotification()
    {
        if (Is24HourNotificationScheduled)
        {
            return;
        }

        if (!CanScheduleNotifications)
        {
            return;
        }

        // Fractional seconds are truncated by the int cast.
        int secondsUntilShown = (int)Constants.DailyLocalNotificationInterval.TotalSeconds;

        // Resolves a variant key such as "Local_Notification_24Hours_A", unlike the lives
        // reminder, which uses a fixed term.
        string localizedTerm = GetLocalizedTerm("Local_Notification_24Hours");

        Is24HourNotificationScheduled = ScheduleLocalNotification(localizedTerm, secondsUntilShown);
    }

    public void SetLocalNotificationVariant(string variantSuffix)
    {
        LocalNotificationTextVariant = variantSuffix;
    }

    /// <summary>
    /// Writes the default "A" back into the property, so later calls keep using it until
    /// SetLocalNotificationVariant changes it.
    /// </summary>
    private string GetLocalizedTerm(string key)
    {
        if (string.IsNullOrEmpty(LocalNotificationTextVariant))
        {
            LocalNotificationTextVariant = "A";
        }

        return ScriptLocalization.Get(key + "_" + LocalNotificationTextVariant);
    }

    /// <summary>
    /// Returns false when notifications are disabled in persistence or the localized text is empty;
    /// the return value drives the scheduled flags.
    /// </summary>
    private bool ScheduleLocalNotification(string message, int secondsUntilShown)
    {
        if (SingletonGameObject<PlayerPersistenceManager>.Instance.NotificationsDisabled)
        {
            return false;
        }

        if (string.IsNullOrEmpty(message))
        {
            DebugLog.LogWarning("Error scheduling notification: no message");
            return false;
        }

        CymetecPlatform.Instance.ScheduleLocalPushNotification(message, secondsUntilShown);

        return true;
    }

    /// <summary>
    /// Resets both flags along with clearing the platform's pending notifications.
    /// </summary>
    public void ClearLocalNotifications()
    {
        Is24HourNotificationScheduled = false;
        IsLivesNotificationScheduled = false;

        CymetecPlatform.Instance.ClearLocalPushNotifications();
    }

    private void HandleRemoteNotificationData(Dictionary<string, object> payload)
    {
        string str = "Got remote notification with data:\n";
        foreach (KeyValuePair<string, object> kvp in payload)
        {
            str += "\t" + kvp.Key + " = " + kvp.Value + "\n";
        }
    }

    /// <summary>
    /// Only queues the link and raises an event; acting on it waits for ProcessPendingDeepLinks.
    /// </summary>
    private void HandleDeepLink(Uri deepLink)
    {
        DebugLog.LogWarning("Received Deep Link: " + deepLink.ToString());
        _pendingDeepLinkRequests.Add(deepLink);
        Events.Instance.Raise(new DeepLinkReceivedEvent());
    }

    /// <summary>
    /// Each queued link is processed once; the queue is emptied afterwards.
    /// </summary>
    public void ProcessPendingDeepLinks()
    {
        foreach (Uri deepLink in _pendingDeepLinkRequests)
        {
            DebugLog.LogWarning("Processing Deep Link: " + deepLink.ToString());
            ProcessDeepLink(deepLink);
        }
        _pendingDeepLinkRequests.Clear();
    }
    
    private void ProcessDeepLink(Uri link)
    {
        // The leading slash makes the first element empty, so "/popup/store" splits into "",
        // "popup" and "store"; fewer than three elements means there is no target.
        string[] parameters = link.AbsolutePath.Split('/');
        if (parameters.Length < 3)
        {
            return;
        }

        // A popup link with any second segment other than store or runnerselect is ignored.
        if (parameters[1] == Enum.GetName(typeof(Destination),Destination.Popup).ToLower())
        {
            if (parameters[2] == Enum.GetName(typeof(AvailablePopup),AvailablePopup.Store).ToLower())
            {
                GameManager.Instance.Commands.AddCommand(new OpenStorePopupFromDeepLinkCommand(1));
            }
            else if (parameters[2] == Enum.GetName(typeof(AvailablePopup),AvailablePopup.Runnerselect).ToLower())
            {
                GameManager.Instance.Commands.AddCommand(new OpenRunnerSelectMapPopupFromDeepLinkCommand(1));
            }
        }
        else if (parameters[1] == Enum.GetName(typeof(Destination), Destination.Social).ToLower())
        {
            // Tab names are matched without regard to case; an unknown tab is ignored.
            SocialPanelController.SocialPanelTabs tab;
            if (!Enum.TryParse(FirstLetterToUpper(parameters[2]), true, out tab))
            {
                return;
            }
            GameManager.Instance.Commands.AddCommand(new OpenSocialPanelFromDeepLinkCommand(tab, 1));
        }
        else if (parameters[1] == Enum.GetName(typeof(Destination), Destination.Region).ToLower())
        {
            // For "/region/2/7" the world is 2 and the region 7; a non-numeric segment parses to 0
            // and is rejected like an explicit 0.
            int worldId, regionId;
            int.TryParse(parameters[2], out worldId);
            if (worldId == 0)
            {
                return;
            }

            // A region link needs a fourth segment for the region id.
            if (parameters.Length < 4)
            {
                return;
            }

            int.TryParse(parameters[3], out regionId);
            if (regionId == 0)
            {
                return;
            }

            GameManager.Instance.Commands.AddCommand(new MoveToRegionMarkerFromDeepLinkCommand(worldId, regionId, true, 1));
        }
    }

    /// <summary>
    /// Returns null for null, capitalises only the first character when longer than one, and
    /// uppercases a one-character string; an empty string comes back empty.
    /// </summary>
    public string FirstLetterToUpper(string str)
    {
        if (str == null)
            return null;

        if (str.Length > 1)
            return char.ToUpper(str[0]) + str.Substring(1);

        return str.ToUpper();
    }
}
