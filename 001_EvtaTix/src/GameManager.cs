/*
 * GameManager builds the game's high-level managers in Awake and exposes them as properties for
 * the rest of the game. Awake also reads the build version and benchmark settings from Resources
 * text assets, picks the localization language, flags low-memory devices and subscribes to auth
 * events; Start then initializes the UI and loads the startup scene. While running, Unity
 * callbacks for pause, quit and Update become events raised through Events.Instance: app open,
 * close and terminate, screen size changes and the Escape key. ParseGameVariables copies server
 * JSON settings into GameVariables and passes some of them on to the ads, feature gate, store and
 * character managers. RestartApplication fades the screen out, resets shared state, reloads the
 * startup scene and fades back in.
 */
using Amazon.Runtime;
using I2.Loc;
using LeanplumSDK;
using MetaTall;
using Newtonsoft.Json;
using EvtaTix;
using EvtaTix.Ads;
using EvtaTix.Constants;
using EvtaTix.Missions;
using EvtaTix.SaveGames;
using EvtaTix.Serialization;
using EvtaTix.Store;
using EvtaTix.Utilities;
using Scopely;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A singleton that holds high level managers.
/// </summary>
public class GameManager : PersistentSingletonGameObject<GameManager>
{
    /// <summary>
    /// Every manager property has a private setter and is assigned only in Awake, so each one stays
    /// null until this object's Awake has run.
    /// </summary>
    public AnalyticsManager AnalyticsManager { get; private set; }
    public AuthManager AuthManager { get; private set; }
    public LeaderboardManager LeaderboardManager { get; private set; }
    public RegionDataManager RegionDataManager { get; private set; }
    public LevelDataManager LevelDataManager { get; private set; }
    public MailManager MailManager { get; private set; }
    public GuildManager GuildManager { get; private set; }
    public DisplayInventoryManager DisplayInventoryManager { get; private set; }
    public InventoryManager InventoryManager { get; private set; }
    public CommoditiesManager CommoditiesManager { get; private set; }
    public QuestManager QuestManager { get; private set; }
    public GameAdsManager AdsManager { get; private set; }
    public ExperimentManager ExperimentManager { get; private set; }
    public GameVariables GameVariables { get; private set; }
    public GameStoreData StoreData { get; private set; }
    public FeatureGates FeatureGates { get; private set; }
    public GameCaching Caching { get; private set; }
    public QualitySystem QualitySystem { get; private set; }
    public ContentManager ContentManager { get; private set; }
    public CharacterContentManager CharacterContentManager { get; private set; }
    public FTUEContentManager FTUEContentManager { get; private set; }
    public FTUESharedContentManager FTUESharedContentManager { get; private set; }
    public InAppPurchaseManager InAppPurchaseManager { get; private set; }
    public DailySpinManager DailySpinManager { get; private set; }
    public CommandQueue Commands { get; private set; }
    public ContentManager<SoundItemEntry, SoundContentCollection> SoundContentManager { get; private set; }
    public RequestManager RequestManager { get; private set; }
    public XPDataManager XPDataManager { get; private set; }
    public PuzzleProgressManager PuzzleProgressManager { get; private set; }
    public LocationDataManager LocationDataManager { get; private set; }
    public TempleOfChampionsDataManager TempleOfChampionsDataManager { get; private set; }
    public IdleModeManager IdleModeManager { get; private set; }
    public TutorialManager TutorialManager { get; private set; }
    public LevelSessionData LevelSessionData { get; private set; }
    /// <summary>
    /// ScreenWidth and ScreenHeight hold the last size seen. Update compares the live Screen size
    /// against them to decide when to raise a ScreenEvent.
    /// </summary>
    public int ScreenWidth { get; private set; }

    public int ScreenHeight { get; private set; }

    public string ClientDisplayVersion { get; private set; }
    public int ClientBuildNumber { get; private set; }
    public string ClientCommitHash { get; private set; }
    /// <summary>
    /// Static so it can be read without the instance. It is set to true in OnApplicationQuit and
    /// never set back.
    /// </summary>
    public static bool ApplicationQuitting { get; private set; }
    /// <summary>
    /// Set once by CheckDeviceInfo during Awake.
    /// </summary>
    public bool IsLowEndDevices { get; private set; }
    /// <summary>
    /// Reset to false in Awake. The public setter lets other code mark the welcome texts as shown.
    /// </summary>
    public bool IsWelcomeTextsShown { get; set; }

    public override void Awake()
    {
        // The base class setup runs before any manager is created.
        base.Awake();

        IsWelcomeTextsShown = false;

        Amazon.UnityInitializer.AttachToGameObject(gameObject);
        // Seeding the stored size here means the first Update raises a ScreenEvent only if the
        // size has changed since Awake.
        ScreenWidth = Screen.width;
        ScreenHeight = Screen.height;

        AnalyticsManager = new AnalyticsManager();
        AuthManager = new AuthManager();
        LeaderboardManager = new LeaderboardManager();
        RegionDataManager = new RegionDataManager();
        LevelDataManager = new LevelDataManager();
        MailManager = new MailManager();
        GuildManager = new GuildManager();
        DisplayInventoryManager = new DisplayInventoryManager();
        InventoryManager = new InventoryManager();
        CommoditiesManager = new CommoditiesManager();
        QuestManager = new QuestManager();
        AdsManager = new GameAdsManager();
        GameVariables = new GameVariables();
        StoreData = new GameStoreData();
        FeatureGates = new FeatureGates();
        Caching = new GameCaching();
        QualitySystem = new QualitySystem();
        ContentManager = new ContentManager();
        CharacterContentManager = new CharacterContentManager();
        FTUEContentManager = new FTUEContentManager();
        FTUESharedContentManager = new FTUESharedContentManager();
        DailySpinManager = new DailySpinManager();
        SoundContentManager = new ContentManager<SoundItemEntry, SoundContentCollection>();
        RequestManager = new RequestManager();
        XPDataManager = new XPDataManager();
        PuzzleProgressManager = new PuzzleProgressManager();
        LocationDataManager = new LocationDataManager();
        TempleOfChampionsDataManager = new TempleOfChampionsDataManager();
        IdleModeManager = new IdleModeManager();
        TutorialManager = new TutorialManager();
        LevelSessionData = new LevelSessionData();

        Commands = new CommandQueue();

        SingletonGameObject<LeanPlumPromotionsManager>.Instance.Register();

        ExperimentManager = new ExperimentManager();

        // This manager comes from a factory rather than a constructor and needs Init before it is
        // used.
        InAppPurchaseManager = InAppPurchaseManager.Create();
        InAppPurchaseManager.Init();

        // InitLocalization and LoadBenchmarkMode both read or change FeatureGates, so they have to
        // run after FeatureGates is constructed above.
        InitLocalization();
        // ClientBuildNumber is set here. ParseGameVariables passes it to the parser, so the
        // version must be loaded before server variables are parsed.
        LoadClientVersion();
        CheckDeviceInfo();
        
        Events.Instance.AddListener<AuthEvent>(HandleAuthEvent);
        Screen.orientation = ScreenOrientation.Portrait;

        ScopelyPlatform.Instance.experimentsService.SetProfileCustom("bundleId",GetAppBundleId());

        LoadBenchmarkMode();



        AnalyticsManager.TrackCustomEvent("load_start", null, true);
    }

    /// <summary>
    /// A false isPaused means the app resumed and raises Open. A true isPaused raises Close.
    /// </summary>
    private void OnApplicationPause(bool isPaused)
    {
        if (!isPaused)
        {
            Events.Instance.Raise(new AppEvent(AppEvent.Type.Open));
        }
        else
        {
            Events.Instance.Raise(new AppEvent(AppEvent.Type.Close));
        }
    }

    private void OnApplicationQuit()
    {
        ApplicationQuitting = true;

        Events.Instance.Raise(new AppEvent(AppEvent.Type.Terminated));

        // The Terminated event is raised before the command queue drops its listeners.
        Commands.RemoveListeners();
    }

    private void Start()
    {
        // The order is: initialize the UI, raise the Start event, then load the startup scene.
        SingletonGameObject<UIManager>.Instance.Init();

        Events.Instance.Raise(new AppEvent(AppEvent.Type.Start));

        SingletonGameObject<GameSceneManager>.Instance.LoadInitialStartup();
    }

    public void RestartApplication()
    {
        RestartApplication(null);
    }

    public void RestartApplication(Action resetFunc)
    {
        // The reset work runs inside the fade-out callback, so state is cleared and the Startup
        // scene is loaded while the screen is opaque. The callback then fades back in over 0.25
        // seconds and hands resetFunc to the fader. resetFunc is null when the parameterless
        // overload is used.
        SingletonGameObject<ScreenFader>.Instance.FadeOutToOpaque(delegate
        {
            FeatureGates.Clear();
            SingletonGameObject<GameSceneManager>.Instance.LoadScene(GameSceneManager.SceneType.Startup);
            GameStoreData.Instance.Reset();
            ExperimentManager.UseLeanplumDefaults = false;
            Events.Instance.Raise(new ApplicationRestartEvent());
            SingletonGameObject<ScreenFader>.Instance.FadeInToTransparent(resetFunc, 0.25f);
        }, 0.25f);
    }

    public void ParseGameVariables(string json)
    {
        // The JSON is parsed for this client's build number, and the result's fields are then
        // copied one by one into GameVariables.
        GameVariables.JsonSchema serverData = global::GameVariables.ParseForClientVersion(json, ClientBuildNumber);

        // allowUnlimitedLives is read through .Value, so the parsed data must contain a value for
        // it; an empty nullable throws InvalidOperationException.
        GameVariables.AllowUnlimitedLives = serverData.allowUnlimitedLives.Value;
        GameVariables.MinimumClientVersion = serverData.minClientVersion;
        GameVariables.LatestClientVersion = serverData.latestClientVersion;
        GameVariables.GooglePlayLink = serverData.GooglePlayLink;
        GameVariables.AppStoreLink = serverData.AppStoreLink;
        GameVariables.IgnoredCurrencySymbols = serverData.ignoredCurrencySymbols;
        // A missing LeanplumDefaults becomes an empty dictionary, so readers of
        // GameVariables.LeanplumDefaults never get null from this method.
        GameVariables.LeanplumDefaults = serverData.LeanplumDefaults != null ? serverData.LeanplumDefaults : new Dictionary<string, object>();
        GameVariables.IdleTextsConfiguration = serverData.idleTextsConfiguration;
        GameVariables.DisabledPassivePowerups = serverData.disabledPassivePowerups;
        GameVariables.FacebookConnectReward = serverData.facebookConnectReward;
        GameVariables.IdleBaseChestCost = serverData.idleBaseChestCost;
        GameVariables.IdleCoinTapCount = serverData.idleCoinTapCount;
        GameVariables.PuzzleExtraMovesCost = serverData.puzzleExtraMovesCost;
        GameVariables.PuzzleStarMultipliers = serverData.puzzleStarMultipliers;
        GameVariables.TempleOfChampionsBonusStars = serverData.templeOfChampionsBonusStars;
        GameVariables.AllIdleTutStageData = serverData.idleTutorialStages;

        // The timeout is applied only when it is positive. A zero or negative value leaves the ads
        // manager's current timeout unchanged.
        if (serverData.incentivizedAdVerifyTimeout > 0)
        {
            AdsManager.IncentivizedAdVerifyTimeout = serverData.incentivizedAdVerifyTimeout;
        }

        // These null checks skip the update when the server omits a field, so the earlier
        // disabled-feature and USD-mapping state is kept.
        if (serverData.disabledFeatures != null)
        {
            FeatureGates.ParseServerDisabledFeatures(serverData.disabledFeatures);
        }

        if (serverData.USDBundleMapping != null)
        {
            SingletonGameObject<EvtaTix.Store.StoreManager>.Instance.SetInAppProductUSDMapping(serverData.USDBundleMapping);
        }

        // characterContent is passed on without a null check, unlike the fields above.
        SingletonGameObject<CharacterManager>.Instance.SetCharacterContentAvailability(serverData.characterContent);
    }

    private void InitLocalization()
    {
        // English is used when the LOCALIZATION feature is disabled, or when the system language
        // is not one of the seven listed cases.
        string lang = "English";
        string code = "en";

        if (!FeatureGates.IsFeatureDisabled(FeatureGates.FeatureType.LOCALIZATION))
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.French: lang = "French"; code = "fr"; break;
                case SystemLanguage.Italian: lang = "Italian"; code = "it"; break;
                case SystemLanguage.German: lang = "German"; code = "de"; break;
                case SystemLanguage.Spanish: lang = "Spanish"; code = "es"; break;
                case SystemLanguage.Korean: lang = "Korean"; code = "ko"; break;
                case SystemLanguage.Russian: lang = "Russian"; code = "ru"; break;
                case SystemLanguage.Portuguese: lang = "Portuguese"; code = "pt"; break;
            }
        }

        LocalizationManager.SetLanguageAndCode(lang, code, true);
    }

    //Enable Benchmark mode for our performance benchmarks
    private void LoadBenchmarkMode()
    {
        // Benchmarking is enabled only when a benchmark_mode text asset exists, is non-empty and
        // deserializes to a config. In every other case DisableBenchmarking runs.
        TextAsset benchmarkTextAsset = Resources.Load("benchmark_mode") as TextAsset;

        if (benchmarkTextAsset != null && !String.IsNullOrEmpty(benchmarkTextAsset.text))
        {
            BenchmarkConfig config = JsonConvert.DeserializeObject<BenchmarkConfig>(benchmarkTextAsset.text);

            if (config != null)
            {
                // In benchmark mode the title screen button feature is disabled before
                // benchmarking starts.
                FeatureGates.SetLeanplumFeatureDisabled(FeatureGates.FeatureType.TITLE_SCREEN_BUTTON);
                SingletonGameObject<BenchmarkSystem>.Instance.EnableBenchmarking(config);
                // The return skips the DisableBenchmarking call below.
                return;
            }
        }

        SingletonGameObject<BenchmarkSystem>.Instance.DisableBenchmarking();
    }

    private void LoadClientVersion()
    {
        TextAsset buildVersionTextAsset = Resources.Load("build_version") as TextAsset;

        if (buildVersionTextAsset != null && !String.IsNullOrEmpty(buildVersionTextAsset.text))
        {
            // Expected format is "{version_number}({git_commit_hash})"
            string[] split = buildVersionTextAsset.text.Split(new char[] { '(', ')', '.' });
            // Example: text "1234(abcdef)" splits into "1234", "abcdef" and "", giving build 1234
            // and hash "abcdef". int.Parse throws if the first piece is not an integer.
            ClientBuildNumber = (split.Length > 0) ? int.Parse(split[0]) : 0;
            ClientCommitHash = (split.Length > 1) ? split[1] : "undef";

            // The display version is the build number alone; the commit hash is not shown.
            ClientDisplayVersion = ClientBuildNumber.ToString();
        }
        else
        {
            ClientCommitHash = "undef";
            // Fallback when the asset is missing or empty. For example, with major 1 and minor 2
            // the build number is 1*1000000 + 2*10000 = 1020000, and the display version is
            // "1020000(ad-hoc)".
            ClientBuildNumber = Constants.CLIENT_MAJOR_VERSION * 1000000 + Constants.CLIENT_MINOR_VERSION * 10000;
            ClientDisplayVersion = string.Concat(ClientBuildNumber, "(ad-hoc)");
        }
    }

    /// <summary>
    /// Returns a fixed string. Awake sends it to the experiments service as the "bundleId" profile
    /// value.
    /// </summary>
    public string GetAppBundleId()
    {
        return "com.cydefen.hunters";
    }

    /// <summary>
    /// Requests the Android write-external-storage permission. All three outcome callbacks only
    /// write a debug log line and change no state.
    /// </summary>
    public void RequestPermissions()
    {
        Action<string> onGranted = (x =>
        {
            Debug.Log(String.Concat(x, " permission granted ...."));
        });

        Action<string> onDeniedShowRationale = (x =>
        {
            Debug.Log(String.Concat(x, " permission denied should show rationale ..."));
        });

        Action<string> onDenied = (x =>
        {
            Debug.Log(String.Concat(x, " permission denied ...."));
        });

        ScopelyPlatform.Instance.RequestPermission(DangerousAndroidPermission.WRITE_EXTERNAL_STORAGE, onGranted, onDeniedShowRationale, onDenied);
    }

    private void Update()
    {
        // A ScreenEvent is raised only when width or height differs from the stored values, and
        // the stored values are updated before the event goes out.
        if (ScreenHeight != Screen.height || ScreenWidth != Screen.width)
        {
            ScreenHeight = Screen.height;
            ScreenWidth = Screen.width;
            Events.Instance.Raise(new ScreenEvent()
            {
                ScreenWidth = ScreenWidth,
                ScreenHeight = ScreenHeight,
            });
        }

        // Unity reports the Android back button as KeyCode.Escape, so a released Escape key
        // becomes an AndroidBackButtonEvent.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Events.Instance.Raise(new AndroidBackButtonEvent());
        }
    }

    private void HandleAuthEvent(AuthEvent message)
    {
        // HTTP auth errors show a generic network error popup, except in the AssetBundleMap and
        // Startup scenes, where no popup is opened here.
        if (message.EventType == AuthEvent.Type.HTTPError
              && SingletonGameObject<GameSceneManager>.Instance.CurrentSceneType != GameSceneManager.SceneType.AssetBundleMap
              && SingletonGameObject<GameSceneManager>.Instance.CurrentSceneType != GameSceneManager.SceneType.Startup)
        {
            SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>().Init(I2.Loc.ScriptLocalization.Get("Generic_Network_Error"), I2.Loc.ScriptLocalization.Get("Okay"));
        }
    }

    public bool AssertInternetReachability(bool showOfflinePopup = true, string buttonText = null, Action popupCallback = null)
    {
        // Returns false when there is no network. The offline popup opens only if showOfflinePopup
        // is true and no offline popup is already active, which prevents stacking duplicates.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (showOfflinePopup && !SingletonGameObject<UIManager>.Instance.IsPopupActive<OfflineNoticePopupController>())
            {
                SingletonGameObject<UIManager>.Instance.OpenPopup<OfflineNoticePopupController>().Init(buttonText, popupCallback);
            }

            return false;
        }

        return true;
    }

    private void RequestAppRestart()
    {
        // In the board scene the popup is deferred: RestartOnMapLoaded is subscribed to scene
        // loads. In any other scene the popup is shown at once.
        if (SingletonGameObject<GameSceneManager>.Instance.CurrentSceneType == GameSceneManager.SceneType.BoardScene)
        {
            SingletonGameObject<GameSceneManager>.Instance.OnSceneLoadedAction += new Action<GameSceneManager.SceneType>(RestartOnMapLoaded);
        }
        else
        {
            ShowRestartAppPopup();
        }
    }

    private void RestartOnMapLoaded(GameSceneManager.SceneType sceneType)
    {
        // Loads of other scenes are ignored and the handler stays subscribed until the MapScene
        // loads.
        if (sceneType != GameSceneManager.SceneType.MapScene)
        {
            return;
        }

        // Removing a new delegate instance works because delegate equality compares the target and
        // the method, so this detaches the handler added in RequestAppRestart.
        SingletonGameObject<GameSceneManager>.Instance.OnSceneLoadedAction -= new Action<GameSceneManager.SceneType>(RestartOnMapLoaded);
        ShowRestartAppPopup();
    }

    private void ShowRestartAppPopup()
    {
        EvtaTix.Utilities.DebugLog.LogWarning((object)"Showing app restart popup");

        // Any open restart popup is closed first, so only one is shown.
        SingletonGameObject<UIManager>.Instance.ClosePopupsOfType<RestartAppPopupController>();
        SingletonGameObject<UIManager>.Instance.OpenPopup<RestartAppPopupController>().Init();
    }

    private void CheckDeviceInfo()
    {
        // systemMemorySize is in megabytes, so devices with 1024 MB or less are flagged as low
        // end.
        if (SystemInfo.systemMemorySize <= 1024)
        {
            IsLowEndDevices = true;
        }
        else
        {
            IsLowEndDevices = false;
        }
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    public static bool UseLocalAssetBundlesInEditor
    {
        get
        {
            return false;
        }
    }
}

/// <summary>
/// A marker event with no data, raised from Update when Escape is released.
/// </summary>
public class AndroidBackButtonEvent : GameEvent
{

}
