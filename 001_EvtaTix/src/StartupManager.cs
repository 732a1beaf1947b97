/*
 * Runs the app's startup. A coroutine first frees memory, then a chain of callbacks and event
 * listeners does the work: a connectivity check, authentication, draining of persisted requests,
 * the experiment session, the data version and the game variables. From there it branches into
 * parallel loads of languages, store data, level data and shared UI, and once store data is in,
 * the player's own data. Each step marks one StartupPhase on _phaseCompletionTracker, whose
 * callback FinishStartupSequence raises StartupCompleteEvent and marks one map-loading condition;
 * OnPlayButton marks the other, and _conditionTracker's callback loads the map. Listeners are
 * mostly added just before the request they wait on and removed by their handler. Failures open
 * popups whose retry restarts the application.
 */
using System;
using System.Collections;
using UnityEngine;
using I2.Loc;
using EvtaTix.Utilities;
using EvtaTix.Enumerations;
using EvtaTix;
using EvtaTix.Match.Core;
using EvtaTix.TransactionServer;
using EvtaTix.Store;

public class StartupManager : MonoBehaviour
{
    /// <summary>
    /// Raised from HandlePhaseCompleted with the tracker's PercentPhasesComplete each time a phase
    /// is marked; the null check means no subscriber is required.
    /// </summary>
    public event Action<float> OnProgressPercentageUpdated;

    /// <summary>
    /// Each member is marked on _phaseCompletionTracker by the step that finishes it.
    /// ConnectionTest, Authentication, ExperimentVariables, DataVersion and GameVariables follow
    /// one another in that order; the rest run in parallel branches started from the game variables
    /// and store data callbacks.
    /// </summary>
    private enum StartupPhase
    {
        ConnectionTest,
        Authentication,
        ExperimentVariables,
        GameVariables,
        DataVersion,
        Languages,
        StoreData,
        PlayerInit,
        PlayerLives,
        PlayerQuests,
        PlayerGuild,
        PlayerProgression,
        PuzzleData,
        RegionData,
        LevelData,
        SharedDownloadableUI,
    }

    /// <summary>
    /// Gates LoadMapScene through _conditionTracker: OnPlayButton marks UserHitPlay and
    /// FinishStartupSequence marks StartupComplete, so the player may press play before or after
    /// loading ends.
    /// </summary>
    private enum LoadMapConditions
    {
        UserHitPlay,
        StartupComplete,
    }

    private CompletionTracker<StartupPhase> _phaseCompletionTracker;
    private CompletionTracker<LoadMapConditions> _conditionTracker;
    /// <summary>
    /// Holds the open error popup so ShowNetworkErrorPopup opens at most one. It is never cleared
    /// here, and the languages failure path also assigns it, so once any error popup has opened no
    /// further network popup appears.
    /// </summary>
    private ErrorPopupController _errorPopup;
    /// <summary>
    /// Set only by OnTransactionErrorEvent and checked in FinishStartupSequence, so a startup that
    /// raised a transaction error stops short of the map even if its phases still get marked.
    /// </summary>
    private bool _errorOnStartup;


    /// <summary>
    /// Most handlers detach themselves when their step finishes; this sweep covers those still
    /// attached when the object is destroyed, for example steps that were never answered.
    /// </summary>
    private void RemoveAllListeners()
    {
        Events.Instance.RemoveListener<GameCachingErrorEvent>(OnGameCachingErrorEvent);
        Events.Instance.RemoveListener<TransactionErrorEvent>(OnTransactionErrorEvent);
        Events.Instance.RemoveListener<AuthEvent>(HandleAuthEvent);
        Events.Instance.RemoveListener<PersistedRequestQueueCleared>(FinishedPersistedRequestBacklog);
        Events.Instance.RemoveListener<GuildSetEvent>(OnGuildUpdatedEvent);
        Events.Instance.RemoveListener<GuildUnsetEvent>(OnGuildUpdatedEvent);
        Events.Instance.RemoveListener<PlayerProgressionUpdatedEvent>(OnPlayerProgressionUpdatedEvent);
        Events.Instance.RemoveListener<PlayerInitializedEvent>(OnPlayerInitialized);
        Events.Instance.RemoveListener<RegionDataUpdatedEvent>(OnRegionDataUpdatedEvent);
        Events.Instance.RemoveListener<LevelDataUpdatedEvent>(OnLevelDataUpdatedEvent);
        Events.Instance.RemoveListener<PlayerLivesUpdatedEvent>(OnPlayerLivesUpdatedEvent);
        Events.Instance.RemoveListener<StoreDataUpdatedEvent>(OnStoreDataLoadedSuccessfully);
        Events.Instance.RemoveListener<SharedDownloadableUIReadyEvent>(OnSharedDownloadableUIReady);
        Events.Instance.RemoveListener<GameExperimentEvent>(OnGameExperimentEvent);
    }


    private void OnDestroy()
    {
        RemoveAllListeners();
    }


    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine; the end-of-frame yields put unloading,
    /// garbage collection and the first network call on separate frames.
    /// </summary>
    private IEnumerator Start()
    {
        if (BenchmarkSystem.Exists)
        {
            BenchmarkSystem.Instance.StartModule("Startup", string.Empty);
        }

        Input.multiTouchEnabled = false;
        // Reset here before the experiment session. StartGameVariablesLoad reads the flag again
        // after that session and the game variables parse, and loads the default experiment
        // variables only if it is true by then.
        GameManager.Instance.ExperimentManager.UseLeanplumDefaults = false;
        _errorOnStartup = false;

        // FinishStartupSequence is handed to the phase tracker and LoadMapScene to the condition
        // tracker; HandlePhaseCompleted is attached so progress is reported per phase.
        _phaseCompletionTracker = new CompletionTracker<StartupPhase>(FinishStartupSequence);
        _phaseCompletionTracker.OnPhaseCompleted = HandlePhaseCompleted;
        _conditionTracker = new CompletionTracker<LoadMapConditions>(LoadMapScene);

        // The error listeners go on before any request, so a failure raised from any later step
        // reaches the popup.
        Events.Instance.AddListener<TransactionErrorEvent>(OnTransactionErrorEvent);
        Events.Instance.AddListener<GameCachingErrorEvent>(OnGameCachingErrorEvent);

        yield return new WaitForEndOfFrame();

        // Reduce initial memory footprint
        Resources.UnloadUnusedAssets();
        yield return new WaitForEndOfFrame();
        // WaitForPendingFinalizers lets finalizers queued by the collection run before startup
        // continues.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        yield return new WaitForEndOfFrame();

        // Without GameManager the chain never starts: only an error is logged, and the music check
        // below still runs.
        if (GameManager.Exists)
        {
            AnalyticsManager.StartProcessTimer("startup_total");
            AnalyticsManager.TryTrackAppOpen();
            StartConnectionTest();
        }
        else
        {
            DebugLog.LogError("GameManager not properly instantiated");
        }

        // Checking first keeps the map music from restarting when it is already playing.
        if (!AudioManager.Instance.GlobalMusicPlayer.IsMusicPlaying(AudioIdentifier.MAP_MUSIC_01))
        {
            AudioManager.Instance.GlobalMusicPlayer.Play(AudioIdentifier.MAP_MUSIC_01);
        }
    }


    private void OnTransactionErrorEvent(TransactionErrorEvent e)
    {
        _errorOnStartup = true;

        string msg = "Startup error: ";
        // A null event still sets the flag and shows the popup, with the bare "Startup error: "
        // prefix logged.
        if(e != null)
        {
            msg += e.Message;
        }
        
        DebugLog.LogError(msg);
        ShowNetworkErrorPopup();
    }


    private void OnGameCachingErrorEvent(GameCachingErrorEvent e)
    {
        DebugLog.LogError("Startup error: " + e.Message);
        ShowNetworkErrorPopup();
    }


    /// <summary>
    /// The guard stops several failures arriving together from stacking popups; retry restarts the
    /// whole application rather than resuming the failed step.
    /// </summary>
    private void ShowNetworkErrorPopup()
    {
        if (_errorPopup != null)
        {
            return;
        }

        _errorPopup = UIManager.Instance.OpenPopup<ErrorPopupController>();
        _errorPopup.Init(
            ScriptLocalization.Get("Generic_Network_Error"),
            ScriptLocalization.Get("Retry"),
            GameManager.Instance.RestartApplication);
    }


    private void HandlePhaseCompleted(StartupPhase completedPhase)
    {
        if(OnProgressPercentageUpdated != null)
        {
            OnProgressPercentageUpdated(_phaseCompletionTracker.PercentPhasesComplete);
        }
    }


    /// <summary>
    /// First network step. On success it marks ConnectionTest and starts authentication; on failure
    /// it opens the offline popup, and nothing further starts until the player restarts.
    /// </summary>
    private void StartConnectionTest()
    {
        AnalyticsManager.StartProcessTimer("startup_fetchServerTime");

        GameDataTransactionManager.Instance.AssertInternetReachability(
            delegate
            {
                AnalyticsManager.StopProcessTimer("startup_fetchServerTime");
                _phaseCompletionTracker.MarkConditionComplete(StartupPhase.ConnectionTest);
                StartAuthentication();
            },
            delegate
            {
                AnalyticsManager.StopProcessTimer("startup_fetchServerTime");
                DebugLog.LogError("Internet access check failed");
                OfflineNoticePopupController popup = UIManager.Instance.OpenPopup<OfflineNoticePopupController>();
                popup.Init(
                    ScriptLocalization.Get("Retry"),
                    GameManager.Instance.RestartApplication);
            });
    }


    private void StartAuthentication()
    {
        // The listener is added before AuthManager.Init, so an auth event raised during Init
        // itself still reaches HandleAuthEvent.
        Events.Instance.AddListener<AuthEvent>(HandleAuthEvent);

        AnalyticsManager.StartProcessTimer("startup_authentication");
        GameManager.Instance.AuthManager.Init();
    }


    /// <summary>
    /// Any other auth event type is ignored. After an auth error the chain stops at the network
    /// popup.
    /// </summary>
    private void HandleAuthEvent(AuthEvent evt)
    {
        if (evt.EventType == AuthEvent.Type.CognitoAuthComplete)
        {
            OnAuthComplete();
        }
        else if(evt.EventType == AuthEvent.Type.CognitoAuthError)
        {
            ShowNetworkErrorPopup();
        }
    }


    private void OnAuthComplete()
    {
        _phaseCompletionTracker.MarkConditionComplete(StartupPhase.Authentication);

        AnalyticsManager.StopProcessTimer("startup_authentication");

        StartPersistedRequestBacklogProcess();
    }


    /// <summary>
    /// Requests held in the player's persistent queue are processed before the experiment session
    /// starts; the chain resumes only when PersistedRequestQueueCleared arrives.
    /// </summary>
    private void StartPersistedRequestBacklogProcess()
    {
        Events.Instance.AddListener<PersistedRequestQueueCleared>(FinishedPersistedRequestBacklog);
        PlayerTransactionManager.Instance.StartupProcessPersistentRequestQueue();
    }


    private void FinishedPersistedRequestBacklog(PersistedRequestQueueCleared msg)
    {
        // Detaching first makes this a one-shot step, so a later queue clear during the session
        // doesn't start a second experiment session.
        Events.Instance.RemoveListener<PersistedRequestQueueCleared>(FinishedPersistedRequestBacklog);

        AnalyticsManager.StartProcessTimer("startup_startSession");
        Events.Instance.AddListener<GameExperimentEvent>(OnGameExperimentEvent);
        GameManager.Instance.ExperimentManager.StartExperimentSession();
    }


    /// <summary>
    /// Reached from OnGameExperimentEvent. A failure raises TransactionErrorEvent, which sets
    /// _errorOnStartup and shows the popup; success marks DataVersion and moves on to the game
    /// variables.
    /// </summary>
    private void FetchRemoteDataVersion()
    {
        AnalyticsManager.StartProcessTimer("startup_remoteDataVersion");

        GameDataTransactionManager.Instance.FetchRemoteDataVersion(delegate (TransactionResult result)
        {
            AnalyticsManager.StopProcessTimer("startup_remoteDataVersion");

            if (!result.Successful)
            {
                DebugLog.LogError("Error fetching remote data version: " + result.ToString());
                Events.Instance.Raise(new TransactionErrorEvent("FetchRemoteDataVersion"));
                return;
            }
            
            _phaseCompletionTracker.MarkConditionComplete(StartupPhase.DataVersion);
            StartGameVariablesLoad();
        });
    }


    private void StartGameVariablesLoad()
    {
        AnalyticsManager.StartProcessTimer("startup_fetchGameVars");

        // A failed fetch raises TransactionErrorEvent and returns, so GameVariables and every
        // branch started below are never reached.
        GameDataTransactionManager.Instance.FetchRemoteFile("Variables/variables", "json", delegate (TransactionResult result)
        {
            AnalyticsManager.StopProcessTimer("startup_fetchGameVars");

            if (!result.Successful)
            {
                DebugLog.LogError("Error fetching game variables: " + result.ToString());
                Events.Instance.Raise(new TransactionErrorEvent("StartGameVariablesLoad"));
                return;
            }

            AnalyticsManager.StartProcessTimer("startup_parseGameVars");

            GameManager.Instance.ParseGameVariables(result.Data);

            AnalyticsManager.StopProcessTimer("startup_parseGameVars");

            // For a client that is too old, the update popup opens and the callback returns before
            // any parallel load starts, so those phases are never marked and startup never
            // finishes.
            if (!CheckMinimumClientVersion())
            {
                return;
            }

            if (GameManager.Instance.ExperimentManager.UseLeanplumDefaults)
            {
                GameManager.Instance.ExperimentManager.LoadExperimentVariables(
                    GameManager.Instance.GameVariables.LeanplumDefaults);
            }

            // Fan-out point: each call starts a branch whose own completion marks its phase. The
            // XP data load and the quality system have no phase, so startup does not wait for
            // them.
            SocialManager.Instance.Init();
            UpdateLanguagesAssetBundle();
            StartStoreDataLoad();
            StartLevelDataLoad();
            GameManager.Instance.XPDataManager.LoadLatestData();

            // Added before the bundle update is requested, so a ready event raised during that
            // call is still caught.
            Events.Instance.AddListener<SharedDownloadableUIReadyEvent>(OnSharedDownloadableUIReady);
            GameSceneManager.Instance.UpdateSharedUIAssetBundle();

            // Marked after the branches have started, so the progress event for this phase fires
            // with those branches already in flight.
            _phaseCompletionTracker.MarkConditionComplete(StartupPhase.GameVariables);

            GameManager.Instance.QualitySystem.LoadSystem();
        });
    }


    private void UpdateLanguagesAssetBundle()
    {
        AnalyticsManager.StartProcessTimer("startup_languages");

        // prefetch the latest available languages AB
        string remoteAssetBundleUrl = GameSceneManager.GetRemoteLanguagesAssetBundleUrl();
        GameManager.Instance.Caching.LoadLatestAssetBundle(remoteAssetBundleUrl,
        successCallback: delegate(AssetBundle assetBundle)
        {
            GameObject languages = assetBundle.LoadAsset<GameObject>("Languages");
            if (languages == null)
            {
                DebugLog.LogError("Error unpacking languages asset bundle");
            }
            else
            {
                // A missing "Languages" object is logged and no source is added; startup goes on
                // with the languages already available.
                LocalizationManager.AddSource(languages.GetComponent<LanguageSource>());
            }
            // Unload(false) frees the bundle but keeps objects already loaded from it, so the
            // language source just added stays usable.
            assetBundle.Unload(false);

            _phaseCompletionTracker.MarkConditionComplete(StartupPhase.Languages);
            AnalyticsManager.StopProcessTimer("startup_languages");
        },
        failureCallback: delegate
        {
            // On failure Languages is never marked, so startup cannot finish. The popup is
            // assigned to _errorPopup directly, which also blocks any later network popup.
            DebugLog.LogError("Error loading languages asset bundle!");
            AnalyticsManager.StopProcessTimer("startup_languages");

            _errorPopup = UIManager.Instance.OpenPopup<ErrorPopupController>();
            _errorPopup.Init(
                ScriptLocalization.Get("DownloadError_DiskFull"),
                ScriptLocalization.Get("Retry"),
                GameManager.Instance.RestartApplication);
        });
    }


    private void OnSharedDownloadableUIReady(SharedDownloadableUIReadyEvent msg)
    {
        _phaseCompletionTracker.MarkConditionComplete(StartupPhase.SharedDownloadableUI);
    }


    /// <summary>
    /// Example: build 120 with a minimum of 120 passes; build 119 opens the update popup and
    /// returns false.
    /// </summary>
    private bool CheckMinimumClientVersion()
    {
        if(GameManager.Instance.ClientBuildNumber >= GameManager.Instance.GameVariables.MinimumClientVersion)
        {
            return true;
        }

        ClientUpdatePopupController clientUpdatePopup = UIManager.Instance.OpenPopup<ClientUpdatePopupController>();
        clientUpdatePopup.Init();

        return false;
    }


    private void OnGameExperimentEvent(GameExperimentEvent msg)
    {
        // The timer is stopped for every event type, including ones that match neither branch
        // below.
        AnalyticsManager.StopProcessTimer("startup_startSession");

        // Experiment variables that are loaded or unavailable both count as done, so an
        // unavailable experiment service doesn't hold up startup; only a fatal session error stops
        // the chain.
        if (msg.EventType == GameExperimentEvent.Type.SessionStartUnavailable ||
            msg.EventType == GameExperimentEvent.Type.GameVarsLoadSuccess ||
            msg.EventType == GameExperimentEvent.Type.GameVarsLoadUnavailable)
        {
            _phaseCompletionTracker.MarkConditionComplete(StartupPhase.ExperimentVariables);
            FetchRemoteDataVersion();
        }
        else if (msg.EventType == GameExperimentEvent.Type.SessionStartFatalError)
        {
            ShowNetworkErrorPopup();
        }
    }


    private void StartStoreDataLoad()
    {
        AnalyticsManager.StartProcessTimer("startup_fetchStoreData");

        // Attached before the fetch so the update event cannot be missed;
        // OnStoreDataLoadedSuccessfully removes it only once all store data is in.
        Events.Instance.AddListener<StoreDataUpdatedEvent>(OnStoreDataLoadedSuccessfully);
        StoreManager.Instance.FetchRemoteData();
    }


    private void OnStoreDataLoadedSuccessfully(StoreDataUpdatedEvent ev)
    {
        // PurchaseManager raises the same event for its storefronts, which may come first; the
        // phase waits for the store's own data, which the player's inventory is read against.
        if (!StoreManager.Instance.AllDataLoaded)
        {
            return;
        }

        Events.Instance.RemoveListener<StoreDataUpdatedEvent>(OnStoreDataLoadedSuccessfully);

        _phaseCompletionTracker.MarkConditionComplete(StartupPhase.StoreData);
        AnalyticsManager.StopProcessTimer("startup_fetchStoreData");

        // The player branches start only after store data is complete. Each marks its own phase,
        // so they may finish in any order.
        SendPlayerInit();
        StartRegionDataLoad();
        StartPlayerLivesRefresh();
        StartPlayerQuestsLoad();
        StartPlayerGuildLoad();
        StartPlayerProgressionLoad();
        StartPuzzleDataLoad();
    }


    private void StartPlayerLivesRefresh()
    {
        AnalyticsManager.StartProcessTimer("startup_fetchPlayerLives");
        Events.Instance.AddListener<PlayerLivesUpdatedEvent>(OnPlayerLivesUpdatedEvent);
        PlayerPersistenceManager.Instance.RefreshLives();
    }


    /// <summary>
    /// Marked on the first lives update after RefreshLives, then detached so later lives changes
    /// don't re-mark the phase.
    /// </summary>
    private void OnPlayerLivesUpdatedEvent(PlayerLivesUpdatedEvent updateEvent)
    {
        _phaseCompletionTracker.MarkConditionComplete(StartupPhase.PlayerLives);
        AnalyticsManager.StopProcessTimer("startup_fetchPlayerLives");
        Events.Instance.RemoveListener<PlayerLivesUpdatedEvent>(OnPlayerLivesUpdatedEvent);
    }


    private void StartPlayerQuestsLoad()
    {
        AnalyticsManager.StartProcessTimer("startup_fetchPlayerQuests");
        PlayerPersistenceManager.Instance.RequestQuests(OnPlayerQuestsLoaded);
    }


    /// <summary>
    /// Passed as a callback rather than an event, so no listener needs removing.
    /// </summary>
    private void OnPlayerQuestsLoaded()
    {
        _phaseCompletionTracker.MarkConditionComplete(StartupPhase.PlayerQuests);
        AnalyticsManager.StopProcessTimer("startup_fetchPlayerQuests");
    }


    private void StartPlayerGuildLoad()
    {
        // With guilds disabled the phase is marked at once, so the tracker isn't left waiting on a
        // request that never starts.
        if (!GameManager.Instance.FeatureGates.EnableGuilds)
        {
            _phaseCompletionTracker.MarkConditionComplete(StartupPhase.PlayerGuild);
            return;
        }

        Events.Instance.AddListener<GuildSetEvent>(OnGuildUpdatedEvent);
        Events.Instance.AddListener<GuildUnsetEvent>(OnGuildUpdatedEvent);
        GameManager.Instance.GuildManager.GetPlayerGuild();
    }

    /// <summary>
    /// Overload chosen by event type: with no guild set there is nothing more to fetch, so the
    /// phase completes directly.
    /// </summary>
    private void OnGuildUpdatedEvent(GuildUnsetEvent setEvent)
    {
        GuildStartupPhaseComplete();
    }

    /// <summary>
    /// When the player has a guild, completed guild quests are fetched and parsed into the player's
    /// quests before the phase is marked.
    /// </summary>
    private void OnGuildUpdatedEvent(GuildSetEvent setEvent)
    {
        GuildTransactionManager.Instance.FetchCompletedGuildQuests(delegate(TransactionResult result)
        {
            if (!result.Successful)
            {
                DebugLog.LogError("Failed to fetch completed guild quests: " + result.StatusCode + " " + result.Data);
                Events.Instance.Raise(new TransactionErrorEvent("OnGuildUpdatedEvent"));
            }

            PlayerPersistenceManager.Instance.ParseQuests(result.Data);
            GuildStartupPhaseComplete();
        });
    }

    /// <summary>
    /// Removes both listeners so a guild set or unset later in the session doesn't mark the phase
    /// again.
    /// </summary>
    private void GuildStartupPhaseComplete()
    {
        _phaseCompletionTracker.MarkConditionComplete(StartupPhase.PlayerGuild);
        Events.Instance.RemoveListener<GuildSetEvent>(OnGuildUpdatedEvent);
        Events.Instance.RemoveListener<GuildUnsetEvent>(OnGuildUpdatedEvent);
    }


    private void StartPlayerProgressionLoad()
    {
        Events.Instance.AddListener<PlayerProgressionUpdatedEvent>(OnPlayerProgressionUpdatedEvent);
        PlayerPersistenceManager.Instance.RequestRemotePlayerProgression();
    }


    private void OnPlayerProgressionUpdatedEvent(PlayerProgressionUpdatedEvent updateEvent)
    {
        _phaseCompletionTracker.MarkConditionComplete(StartupPhase.PlayerProgression);
        Events.Instance.RemoveListener<PlayerProgressionUpdatedEvent>(OnPlayerProgressionUpdatedEvent);
    }


    /// <summary>
    /// The puzzle server's locations and the player's progress through them, which the map's energy
    /// meter shows.
    /// </summary>
    private void StartPuzzleDataLoad()
    {
        // The phase is marked from the completion callback; no event listener is involved.
        PlayerPersistenceManager.Instance.UpdateAllPuzzleData(() => _phaseCompletionTracker.MarkConditionComplete(StartupPhase.PuzzleData));
    }


    private void SendPlayerInit()
    {
        AnalyticsManager.StartProcessTimer("startup_fetchPlayerInventory");

        // Attached before ReportPlayerInit so a PlayerInitializedEvent raised during the call is
        // still handled.
        Events.Instance.AddListener<PlayerInitializedEvent>(OnPlayerInitialized);
        PlayerPersistenceManager.Instance.ReportPlayerInit();
    }


    private void OnPlayerInitialized(PlayerInitializedEvent updateEvent)
    {
        _phaseCompletionTracker.MarkConditionComplete(StartupPhase.PlayerInit);
        Events.Instance.RemoveListener<PlayerInitializedEvent>(OnPlayerInitialized);
    }


    private void StartRegionDataLoad()
    {
        Events.Instance.AddListener<RegionDataUpdatedEvent>(OnRegionDataUpdatedEvent);
        GameManager.Instance.RegionDataManager.LoadLatestData();
    }


    /// <summary>
    /// Marked on the first region data update, then detached; later updates in the session leave
    /// the tracker alone.
    /// </summary>
    private void OnRegionDataUpdatedEvent(RegionDataUpdatedEvent updateEvent)
    {
        _phaseCompletionTracker.MarkConditionComplete(StartupPhase.RegionData);
        Events.Instance.RemoveListener<RegionDataUpdatedEvent>(OnRegionDataUpdatedEvent);
    }


    private void StartLevelDataLoad()
    {
        Events.Instance.AddListener<LevelDataUpdatedEvent>(OnLevelDataUpdatedEvent);
        GameManager.Instance.LevelDataManager.LoadLatestData();
    }


    /// <summary>
    /// Level data loading starts from the game variables callback, not the store branch, so it can
    /// finish before store data.
    /// </summary>
    private void OnLevelDataUpdatedEvent(LevelDataUpdatedEvent updateEvent)
    {
        _phaseCompletionTracker.MarkConditionComplete(StartupPhase.LevelData);
        Events.Instance.RemoveListener<LevelDataUpdatedEvent>(OnLevelDataUpdatedEvent);
    }


    /// <summary>
    /// The phase tracker's callback. With a transaction error recorded it logs and returns, so
    /// StartupComplete is never marked and the map does not load even after the player presses
    /// play.
    /// </summary>
    private void FinishStartupSequence()
    {
        if(_errorOnStartup)
        {
            DebugLog.LogWarning("Error during startup, will not load map");
            return;
        }

        AnalyticsManager.StopProcessTimer("startup_total");

        // Necessary to call only after we're done with all of our startup network calls,
        // because otherwise we might kill the connection when going into map mode
        Cymetec.CymetecPlatform.Instance.StartupComplete();

        // Lets everyone know that we've finished loading data and are ready to transition to MapScene
        Events.Instance.Raise(new StartupCompleteEvent());
        // Marked last, after the event is raised, so listeners of StartupCompleteEvent run before
        // the map scene can be loaded.
        _conditionTracker.MarkConditionComplete(LoadMapConditions.StartupComplete);
    }


    /// <summary>
    /// Public entry for the play button. It only records the player's intent; loading waits until
    /// startup has also finished.
    /// </summary>
    public void OnPlayButton()
    {
        _conditionTracker.MarkConditionComplete(LoadMapConditions.UserHitPlay);
    }


    /// <summary>
    /// The condition tracker's callback. It closes the benchmark module if present, sends the
    /// startup_load_map analytics event with the common metrics, and loads the highest available
    /// map scene.
    /// </summary>
    private void LoadMapScene()
    {
        if (BenchmarkSystem.Exists)
        {
            BenchmarkSystem.Instance.FinishModule("Startup", false);
        }

        AnalyticsManager.TrackCustomEvent("startup_load_map", AnalyticsManager.BuildCommonMetricsDictionary(), true);
        GameSceneManager.Instance.LoadHighestAvailableMapScene();
    }
}
