using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using EvtaTix.Constants;
using UnityEngine;
using EvtaTix.Enumerations;
using EvtaTix.Store;
using EvtaTix.Match.Core;
using Cymetec;
using EvtaTix.Utilities;
using UnityEngine.UI;

public class MapController : SingletonGameObject<MapController>
{
    /// <summary>
    /// The states of a map transition
    /// </summary>
    public enum TransitionState
    {
        /// <summary>
        /// None means no post-level transition is running.
        /// </summary>
        None = 0,
        TweenRewardItems,
        MoveToBuildableMarker,
        TweenBuildableItem,
        MoveToCurrentMarker,
        MoveToNextMarker
    }

    #region Fields
    /// <summary>
    /// The last buildable marker that was retrieved from a popup OnRequestObjectInstance
    /// </summary>
    private BuildableMarker _lastOpenedBuildableMarker;
    /// <summary>
    /// The game map's current RegionData
    /// </summary>
    private RegionData _regionData;


    private bool _buildableBuilt = false;

    [SerializeField]
    private MapHUD _mapHud;
    [SerializeField]
    private GameObject _runnerSelectButton;
    [SerializeField]
    private Image _runnerSelectImage;
    [SerializeField]
    private GameObject _chestPopupPrefab;

    // Top level map transition state tracking

    private MapMarker _currentMarker; //Keeps track of the last played marker for ref during a transition

    /// <summary> 
    /// Keeps track of the next buildable marker for ref during a transition so the building placement doesn't get stale if something
    /// changes with the bob's movement
    /// </summary>
    private MapMarker _nextBuildableMarker;

    /// <summary>
    /// Keeps track of the last played marker id for ref during a transition so that new packets don't change what should be happening.
    /// This gets reset after a transition has taken place.
    /// </summary>
    private int _currentMarkerId;

    /// <summary>
    /// Keeps track of the next marker id for ref during a transition so that new packets don't change what should be happening.
    /// This gets reset after a transition has taken place.
    /// </summary>
    private int _nextMarkerId;

    /// <summary>
    /// Keeps track of the last buildable marker id for ref during a transition so that new packets don't change what should be happening.
    /// This gets reset after a transition has taken place.
    /// </summary>
    private int _nextBuildableMarkerId;

    /// <summary>
    /// Keeps track of suppression of next marker UI during scripted sequences
    /// </summary>
    private bool _suppressNextMarkerUI;
    /// <summary>
    /// One-shot: when set, the next post-level move is skipped.
    /// </summary>
    private bool _suppressNextMoveByTime;

    /// <summary> Keeps track of the data, if any, of the buildable marker selected </summary> 
    private BuildableMarkerData _buildableMarkerData; 

    /// <summary>
    /// Keeps track of the current state of the map transition while it is occurring (chest opening and movement). Acts as an enumeration for the state.
    /// </summary>
    public TransitionState _mapTransitionState = TransitionState.None;


    #endregion

    /// <summary>
    /// The game map's RegionData
    /// </summary>
    public RegionData MapRegionData
    {
        get { return _regionData; }
    }

    public GameObject RunnerSelectButton
    {
        get { return _runnerSelectButton; }
    }

    public MapHUD MapHudInstance
    {
        get { return _mapHud; }
    }

    /// <summary>
    /// Called from last opened buildable marker when movement is complete
    /// </summary>
    public bool BuildableBuilt
    {
        get { return _buildableBuilt; }
        private set { _buildableBuilt = value; }
    }

    public bool ChestRewardAnimationInProgress 
    { 
        get;
        private set;
    }

    public BuildableMarkerData CurrentBuildableMarkerData
    {
        get{ return _buildableMarkerData; }
    }

    /// <summary>
    /// The state of the map's transition. This is used from Level Controller to show InLevelComplete.
    /// </summary>
    public TransitionState MapTransitionState
    {
        get
        {
            return _mapTransitionState;
        }
    }

    #region Monobehavior Methods
    private void Awake()
    {
        _nextBuildableMarkerId = 0;

        _regionData = PlayerPersistenceManager.Instance.CurrentRegion;

        ChestRewardAnimationInProgress = false;

       Events.Instance.AddListener<SequenceEvent>(HandleSequenceEvent);
       Events.Instance.AddListener<AudioEvent>(HandleAudioEvent);
       Events.Instance.AddListener<CharacterReachedMarker>(OnCharacterReachedMarker);
        Events.Instance.AddListener<AndroidBackButtonEvent>(HandleBackButton);
        Events.Instance.AddListener<LevelMarkerAnimationCompleteEvent>(OnLevelMarkerAnimationComplete);
        Events.Instance.AddListener<NewCharacterConfirmedEvent>(OnNewCharacterSelected);
        Events.Instance.AddListener<PreLevelPopupEvent>(HandlePreLevelPopup);
        Events.Instance.AddListener<ShowWelcomeTextEvent>(OnWelcomeText);
        Events.Instance.Raise(new MapControllerAwake());

        _mapHud.Init();
    }

    /// <summary>
    /// The map starts once its scene's objects are awake; the player taps a marker to open its UI.
    /// </summary>
    private void Start()
    {
        Init(false);
    }

    #endregion

    #region Init
    public void Init(bool showMarkerUI)
    {
        InitCamera(showMarkerUI);
        ShowDailySpinIfAvailable();

        if (!SingletonGameObject<AudioManager>.Instance.GlobalMusicPlayer.IsMusicPlaying(AudioIdentifier.MAP_MUSIC_01))
        {
            SingletonGameObject<AudioManager>.Instance.GlobalMusicPlayer.Play(AudioIdentifier.MAP_MUSIC_01, true);
        }

        PlayerPersistenceManager.Instance.ConsumeFlyByNotification();
        PlayerPersistenceManager.Instance.RefreshLives();
        PlayerEventsManager.Instance.FetchCurrentLadderEvent();
        Events.Instance.AddListener<ProgressEventUpdatedEvent>(OnProgressEventUpdated);
        PlayerEventsManager.Instance.RefreshProgressEvent();

        if (PlayerPersistenceManager.Instance.PlayerGuild != null)
        {
            // Guild data is fetched only when the player has a guild.
            GameManager.Instance.GuildManager.FetchGuildMembers(PlayerPersistenceManager.Instance.PlayerGuild.Guild.ID);
        
            // The current guild event is fetched only when the player is not already in a guild
            // event region.
            if(!PlayerPersistenceManager.Instance.CurrentRegion.IsGuildEvent)
            {
                GameManager.Instance.GuildManager.FetchCurrentGuildEvent();
            }
        }

        GameManager.Instance.MailManager.GetMail();

        InitRunnerSelectButton();

        MapGeometryManager.Instance.CameraMover.Init();

        if(!GameManager.Instance.IsWelcomeTextsShown)
        {
            GameManager.Instance.IsWelcomeTextsShown = true;
            // The flag is set before this check, so the welcome text is tried at most once per
            // session, and is skipped if commands or popups are waiting.
            if(GameManager.Instance.Commands.QueuedCommandsCount == 0 && UIManager.Instance.PopupCount == 0)
            {
               StartCoroutine(ShowMapWelcomeLoginTexts());
            }
        }

        if(GameManager.Instance.FeatureGates.EnableDeepLinking)
        {
            NotificationsManager.Instance.ProcessPendingDeepLinks();
            // Pending links are processed first; later ones are handled through this listener.
            Events.Instance.AddListener<DeepLinkReceivedEvent>(HandleDeepLinkReceivedEvent);
        }

        // Runs after the daily spin, Facebook and deep-link handling have had their chance to
        // queue commands.
        GameManager.Instance.Commands.ExecuteCommand();

        Events.Instance.Raise(new MapInitialized());
    }

    private void OnApplicationQuit()
    {
        StopAmbientAudio();
    }

    IEnumerator ShowMapWelcomeLoginTexts()
    {
        // Short delay before the text is placed at the character's position.
        yield return new WaitForSeconds(0.5f);

        OnWelcomeText(new ShowWelcomeTextEvent { Type = ShowWelcomeTextEvent.TextType.FirstLogin });
    }

    public void ShowFacebookIncentiveIfAvailable()
    {
        if(GameManager.Instance.AuthManager.IsFacebookLoggedIn || GameManager.Instance.FeatureGates.IsFeatureDisabled(FeatureGates.FeatureType.FACEBOOK_INCENTIVE))
            return;

        // Never shown in region 1 or outside default regions.
        if(PlayerPersistenceManager.Instance.CurrentRegion.DataId == 1 || PlayerPersistenceManager.Instance.CurrentRegion.RegionType != RegionData.RegionTypeEnum.Normal)
            return;

        if(!PlayerPersistenceManager.Instance.HasShownFacebookIncentiveInCurrentRegion())
        {
            // Queued and run at once, once per region.
            GameManager.Instance.Commands.AddCommand(new OpenFacebookIncentivePopupCommand(2));

            GameManager.Instance.Commands.ExecuteCommand();
        }
    }

    private bool ShowPushNotificationIncentiveIfAvailable()
    {
        return false;
    }

    private void OnNewCharacterSelected(NewCharacterConfirmedEvent ev)
    {
        InitRunnerSelectButton();
    }

    private void InitRunnerSelectButton()
    {
        bool isBobOccupiedCampsiteUnused = PlayerPersistenceManager.Instance.HasPlayerCompletedLevel(Constants.LevelIdUnlocksRunnerSelect);
        if (isBobOccupiedCampsiteUnused)
        {
            string outfit = CharacterManager.Instance.GetCurrentOutfit();
            _runnerSelectImage.sprite = CharacterContentManager.Instance.GetCampsiteButtonImage(outfit);
            _runnerSelectButton.SetActive(true);
        }
        else
        {
            _runnerSelectButton.SetActive(false);
        }        
    }
    #endregion

    public override void OnDestroy()
    {
        // During quit OnApplicationQuit already stops the audio.
        if (!GameManager.ApplicationQuitting)
        {
            StopAmbientAudio();
        }                   

        // Removes every listener this class may add, including those added only in Init or on
        // demand.
        Events.Instance.RemoveListener<DeepLinkReceivedEvent>(HandleDeepLinkReceivedEvent);
        Events.Instance.RemoveListener<BuildableBuiltEvent>(OnBuildableBuilt);
        Events.Instance.RemoveListener<SequenceEvent>(HandleSequenceEvent);
        Events.Instance.RemoveListener<AudioEvent>(HandleAudioEvent);
        Events.Instance.RemoveListener<CharacterReachedMarker>(OnCharacterReachedMarker);
        Events.Instance.RemoveListener<AndroidBackButtonEvent>(HandleBackButton);
        Events.Instance.RemoveListener<LevelMarkerAnimationCompleteEvent>(OnLevelMarkerAnimationComplete);
        Events.Instance.RemoveListener<PushNotificationOptInCompletedEvent>(OnPushNotificationOptInCompletedEvent);
        Events.Instance.RemoveListener<NewCharacterConfirmedEvent>(OnNewCharacterSelected);
        Events.Instance.RemoveListener<PreLevelPopupEvent>(HandlePreLevelPopup);
        Events.Instance.RemoveListener<ShowWelcomeTextEvent>(OnWelcomeText);
        Events.Instance.RemoveListener<ProgressEventUpdatedEvent>(OnProgressEventUpdated);
        base.OnDestroy();
    }

    private void HandleDeepLinkReceivedEvent(DeepLinkReceivedEvent evt)
    {
        DebugLog.LogWarning("Map Controller Deep Link Received Handler");

        if(GameManager.Instance.FeatureGates.EnableDeepLinking)
        {
            NotificationsManager.Instance.ProcessPendingDeepLinks();
        }

        GameManager.Instance.Commands.ExecuteCommand();
    }

    private void OnCharacterReachedMarker(CharacterReachedMarker ev)
    {
        // One-shot: a scripted sequence sets this to skip the UI for exactly the next arrival, and
        // the flag is cleared on that arrival.
        if(_suppressNextMarkerUI)
        {
            _suppressNextMarkerUI = false;
            return;
        }

        // The delay lets the character settle on the marker before the popup opens.
        StartCoroutine(DelayedShowMarkerUICoroutine(0.45f, ev.Marker));
    }

    private void HandleBackButton(AndroidBackButtonEvent ev)
    {
        // Back is ignored while any popup or the social panel is open; otherwise it asks for
        // confirmation before sending the app to the background.
        if(UIManager.Instance.PopupCount != 0 || (SingletonGameObject<SocialPanelController>.Exists && SingletonGameObject<SocialPanelController>.Instance.IsOpen()))
            return;

        UIManager.Instance.OpenPopup<ConfirmationPopupController>().Init(
            I2.Loc.ScriptLocalization.Get("Quit_Confirmation"),
            delegate ()
            {
                PlatformUtils.SendApplicationToBackground();
            },
            null);
    }

    IEnumerator DelayedShowMarkerUICoroutine(float delay, MapMarker marker)
    {
        yield return new WaitForSeconds(delay);
        ShowMarkerUI(marker);
    }

    void ShowDailySpinIfAvailable()
    {
        if(GameManager.Instance.FeatureGates.IsFeatureDisabled(FeatureGates.FeatureType.DAILYSPIN))
            return;

        if (GameManager.Instance.DailySpinManager.SpinPopupShownThisSession)
            return;

        // Set before the asynchronous refresh so a second Init in the same session does not queue
        // the popup again.
        GameManager.Instance.DailySpinManager.SpinPopupShownThisSession = true;   

        GameManager.Instance.DailySpinManager.RefreshDailySpinStatus(delegate ()
        {
            if(GameManager.Instance.DailySpinManager.GetNextAvailableDailySpinType() == DailySpinType.FREE_SPIN)
            {
                // Queued only when the next available spin is free.
                GameManager.Instance.Commands.AddCommand(new OpenDailyLoginPopupCommand(2));
            }
        });
    }

    private void HandleAudioEvent(AudioEvent msg)
    {
    }

    void StopAmbientAudio()
    {
    }

    private void HandlePreLevelPopup(PreLevelPopupEvent evt)
    {
        if(UIManager.Instance.IsPopupActive<RunnerSelectMapPopupController>())
        {
            UIManager.Instance.ClosePopupsOfType<RunnerSelectMapPopupController>();
        }
    }

    /// <summary>
    /// Setup the camera to be night one of day zero if being played from the beginning
    /// or the map position to coincide with the user's last played level
    /// </summary>
    private void InitCamera(bool showMarkerUI)
    {
        RegionMarkerData highestUnlockedMarker = _regionData.GetHighestIncompleteUnlockedMarker();
        // Without this marker in the geometry there is nothing to place the camera on, so setup
        // stops here.
        if(!MapGeometryManager.Instance.MapMarkersById.ContainsKey(highestUnlockedMarker.MarkerId))
        {
            DebugLog.LogError("Could not find Map Marker with Id: " + highestUnlockedMarker.MarkerId);
            return;
        }
        
        MapMarker markerToSetupCamera = MapGeometryManager.Instance.GetMapMarkersById(highestUnlockedMarker.MarkerId);

        int cameraTargetMarkerId = PlayerPersistenceManager.Instance.MarkerId;
        // A non-zero pending marker id takes priority over the last played level.
        if(cameraTargetMarkerId != 0)
        {
            
            // This will follow the same code path as if Bob had just arrived at the target marker
            Events.Instance.Raise(new RunToLevelMarkerInstantlyEvent(markerToSetupCamera, 0.0f) {SendCharacterOnMarkerEvent = true});
            SnapCameraToMarkerId(cameraTargetMarkerId, delegate() {
                ShowMarkerUI(MapGeometryManager.Instance.MapMarkersById[cameraTargetMarkerId]);
            });
            // Cleared so the pending marker target is used once; the next Init falls back to the
            // last played level.
            PlayerPersistenceManager.Instance.MarkerId = 0; // This event is complete, so remove the pending marker id
        }
        else
        {
            int lastPlayedLevelId = PlayerPersistenceManager.Instance.LastPlayedLevel.LevelId;
            LevelMarkerData lastPlayedMarker = _regionData.GetMarkerDataForLevelId(lastPlayedLevelId);
            
            
            //Another level has been played so bounce to the end of the map
            if(lastPlayedMarker != null)
            {
                // Move Bob to highest unlocked instantly
                // without showing character dialog
                Events.Instance.Raise(new RunToLevelMarkerInstantlyEvent(markerToSetupCamera, 0.0f) {SendCharacterOnMarkerEvent = false});
                
                StartCoroutine(CheckRewardsForCurrentMarker(lastPlayedMarker));
            }
            else
            {
                // Move Bob to highest unlocked marker instantly
                Events.Instance.Raise(new RunToLevelMarkerInstantlyEvent(markerToSetupCamera, 0.0f) {SendCharacterOnMarkerEvent = true});
                    
                // If show UI is true, open the UI when we arrive (else no UI)
                if (showMarkerUI)
                {
                    SnapCameraToMarkerId(highestUnlockedMarker.MarkerId, delegate() {
                        ShowMarkerUI(MapGeometryManager.Instance.MapMarkersById[highestUnlockedMarker.MarkerId]);
                    });
                }
                else // No UI, just move camera
                {
                    SnapCameraToMarkerId(highestUnlockedMarker.MarkerId);
                }
            }
        }
    }

    private IEnumerator ShowFirstUI(int nextID)
    {
        yield return new WaitForSeconds(1.0f);
        ShowMarkerUI(MapGeometryManager.Instance.MapMarkersById[nextID]);
    }

    void OnWelcomeText(ShowWelcomeTextEvent evt)
    {
        MapCharacterSplineController bob = MapGeometryManager.Instance.CharacterMover;
        RegionMarkerData marker = _regionData.GetHighestIncompleteUnlockedMarker();
        IdleTexts configs = GameManager.Instance.GameVariables.IdleTextsConfiguration;

        // With no character model under the mover there is nothing to anchor the text to.
        if(bob.GetComponentsInChildren<SplitScreenCharacter>().Length == 0)
        {
            return;
        }

        // Raised 2.5 units above the character so the dialog sits over its head.
        Vector3 position = bob.transform.position + new Vector3(0, 2.5f);   
        string loc = null;
       
        
        // The return text is shown only when the closed pre-level popup was for the player's
        // current highest marker.
        if( evt.Type == ShowWelcomeTextEvent.TextType.PreLevelPopupClose && marker as LevelMarkerData != null && (marker as LevelMarkerData).LevelId == evt.LevelId)
        {
            // One is added so the localisation key suffixes start at 1.
            loc = string.Format("NUJ_IdleText_Map1_Return_{0}", SingletonGameObject<RandomNumberManager>.Instance.Range(0, configs.ReturnMapTextCount) + 1);
        }
        else if(evt.Type == ShowWelcomeTextEvent.TextType.FirstLogin && !SingletonGameObject<SequenceManager>.Instance.IsSequenceRunning)
        {
            loc = string.Format("NUJ_IdleText_Map1_Login_{0}", SingletonGameObject<RandomNumberManager>.Instance.Range(0, configs.LoginTextsCount) + 1);
        }
        else
        {
            return;
        }

        // Any open dialog is closed first so only one welcome text shows.
        UIManager.Instance.ClosePopupsOfType<CharacterDialogController>();

        CharacterDialogController dialog = UIManager.Instance.OpenPopup<CharacterDialogController>(null ,true);
        dialog.Init();
        dialog.SetInteractablesEnabled(true);

        dialog.Setup(loc, null, SingletonGameObject<GameCanvas>.Instance.WorldToCanvasPosition(position), 0, 0, true, 3.0f, 400.0f, true);
    }

    /// <summary>
    /// An event for when the Map Controller has processed the chest widget reward!
    /// </summary>
    public void ChestClaimed()
    {
        int lastPlayedLevelMarkerId = PlayerPersistenceManager.Instance.LastPlayedLevel.MarkerId;

        int difficulty;

        if(_regionData.IsGuildEvent || _regionData.IsLadderEvent) 
        {
            difficulty = 1;
        }
        else
        {
            // Determine the highest beaten difficulty
            difficulty = 3;
            // Counts down from 3 to the highest difficulty at which the last played marker counts
            // as completed; a result of 1 is treated below as a first completion.
            while( !_regionData.IsLevelAtMarkerCompletedAtDifficulty(lastPlayedLevelMarkerId, difficulty) &&  difficulty >=0)
                difficulty--;
        }

        RegionMarkerData nextMarker = _regionData.GetHighestIncompleteUnlockedMarker();
        
       
        // There are only sometimes new regions at the play point, so get the highest unlocked marker for comparison
        if(difficulty == 1)
        {
            // Set the next marker to move to as the highest completed marker, not the highest incomplete
            _nextMarkerId = nextMarker != null ? nextMarker.MarkerId : lastPlayedLevelMarkerId; //Marker Id to Move to

            // Raised only on a first completion, so listeners can react to the finished marker
            // before the camera transition starts.
            Events.Instance.Raise(new PreTransitionToNextMarker() { finishedMapMarkerId = lastPlayedLevelMarkerId});
        }
        else
        {
            // This is not first completion, the next marker is always what we beat
            _nextMarkerId = lastPlayedLevelMarkerId; 
        }

        // Start Map Transition
        MarkerTransitionSequence();

        // To show the number of stars earned and total earned
        Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_MAP_CONTROLLER_TRANS_COMPLETE });
        Events.Instance.Raise(new RewardFlowCompleteEvent());
    }

    private IEnumerator CheckRewardsForCurrentMarker(LevelMarkerData lastPlayedMarker)
    {
        // Waits one frame before reading the marker, after the instant character move raised in
        // InitCamera.
        yield return new WaitForEndOfFrame();

        if(lastPlayedMarker != null && MapGeometryManager.Instance.MapMarkersById.ContainsKey(lastPlayedMarker.MarkerId)) 
        {
            IterateMarkers(MapGeometryManager.Instance.MapMarkersById[lastPlayedMarker.MarkerId]);
        }
    }

    /// <summary>
    /// Moves the camera to the desired arc on the map that was last played
    /// </summary>
    /// <param name="marker">Level marker</param>
    private void IterateMarkers(MapMarker marker)
    {
        //Initial difficulty
        int completedDifficulty = 1;

        // This cast expects the last played marker to be a level marker.
        LevelMarkerData lastPlayedMarker = _regionData.MarkerDataById[marker.MarkerId] as LevelMarkerData;
       
       //Check if any other difficulties have been beaten for this level
        for(int i = 1; i < 4; i++)
        {
            if(PlayerPersistenceManager.Instance.HasPlayerCompletedLevelAtDifficulty(lastPlayedMarker.LevelId, i))
                completedDifficulty = i;
        }

        RegionMarkerData nextMarker = _regionData.GetHighestIncompleteUnlockedMarker();
	
        if(!PlayerPersistenceManager.Instance.LastPlayedLevel.PreviouslyCompleted && PlayerPersistenceManager.Instance.LastPlayedLevel.Success)
        {
            SnapCameraToMarkerId(lastPlayedMarker.MarkerId);
            // There are only defined sometimes, so check that it isn't at the end of the content
            if(nextMarker != null) {
                MapMarker targetMarker = MapGeometryManager.Instance.GetMapMarkersById(lastPlayedMarker.MarkerId);

                // A gap under 2 means the next marker is the same one or the one right after; for
                // example last played 7 and next 8 gives 1.
                if(nextMarker as LevelMarkerData != null && ((nextMarker.MarkerId - lastPlayedMarker.MarkerId) < 2) && completedDifficulty == 1)
                {
                    Debug.Log("Iterate markers called, moving to marker" + lastPlayedMarker.MarkerId);
                    Events.Instance.Raise(new RunToLevelMarkerInstantlyEvent(targetMarker, 0.0f));
                }
                else if(nextMarker as BuildableMarkerData != null && ((nextMarker.DependsOnMarkerId - lastPlayedMarker.MarkerId) < 2))
                {
                    // After a higher-difficulty win the character goes straight to the buildable;
                    // otherwise it stays on the level just played.
                    if(completedDifficulty > 1)
                    {
                        MapMarker buildableMarker = MapGeometryManager.Instance.GetMapMarkersById(nextMarker.MarkerId);
                        Events.Instance.Raise(new RunToLevelMarkerInstantlyEvent(buildableMarker, 0.0f));
                    }
                    else
                    {
                        Events.Instance.Raise(new RunToLevelMarkerInstantlyEvent(targetMarker, 0.0f));
                    }
                }
            }

            // Kept for the transition, which later moves the camera back to this marker.
            _currentMarker = marker;
            OpenChest();
        }
        else if (_regionData.IsLadderEvent && !PlayerPersistenceManager.Instance.LastPlayedLevel.Success )
        {
            SnapCameraToMarkerId(lastPlayedMarker.MarkerId);
            // A failed ladder level returns the camera to marker 1 after a one-second delay.
            MoveCameraToMarkerId(1, Constants.MoveCameraToMarkerDuration, true, true, 1.0f, false);
        }
        else
        {
            SnapCameraToMarkerId(lastPlayedMarker.MarkerId);
            // Moves forward only after a win, to a different and adjacent marker past the first
            // one.
            if(nextMarker != null
               && nextMarker.MarkerId > 1
               && nextMarker.MarkerId != lastPlayedMarker.MarkerId
               && (nextMarker.MarkerId - lastPlayedMarker.MarkerId) < 2
               && PlayerPersistenceManager.Instance.LastPlayedLevel.Success)
            {
                float moveDuration = MapGeometryManager.Instance.CharacterMover.GetDurationToMarker(MapGeometryManager.Instance.GetMapMarkersById(nextMarker.MarkerId));
                // Caps the move time; a 5 second run with a 2 second cap moves in 2 seconds.
                if(moveDuration > Constants.MoveCameraToMarkerDuration)
                    moveDuration = Constants.MoveCameraToMarkerDuration;

                MoveCameraToMarkerId(nextMarker.MarkerId, moveDuration, true, true, 0.0f, false);
                Events.Instance.Raise(new RunToLevelMarkerEvent(MapGeometryManager.Instance.GetMapMarkersById(nextMarker.MarkerId)));
            }
        } 
    }

    private void OpenChest()
    {
        _mapTransitionState = TransitionState.TweenRewardItems;

        ChestRewardAnimationInProgress = true;

        StartCoroutine(ChestDelay());  
    }

    private IEnumerator ChestDelay()
    {
        // Subscribed before ChestClaimed so the camera finishing its action drives the next
        // MarkerTransitionSequence step.
        MapGeometryManager.Instance.FollowCamera.OnActionComplete += MarkerTransitionSequence;

        //Wait until the end of the frame
        yield return new WaitForEndOfFrame();

        ChestRewardAnimationInProgress = false;
        // Set before ChestClaimed so the transition is already in MoveToNextMarker when the chest
        // step is skipped.
        _mapTransitionState = TransitionState.MoveToNextMarker;
        ChestClaimed();
    }

    /// <summary>
    /// Sequence controller for the map after the level completes.
    /// </summary>
    public void MarkerTransitionSequence()
    {
        switch(_mapTransitionState)
        {
        case TransitionState.TweenRewardItems:
            Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_BLOCK_INPUT });
            SingletonGameObject<UIManager>.Instance.BlockAllInput();

            // Input stays blocked from here until the transition reaches MoveToCurrentMarker with
            // no next marker.
            _mapTransitionState = TransitionState.MoveToNextMarker;
            break;
       
        case TransitionState.MoveToBuildableMarker: 
            #region Debug
            Debug.Log(string.Format("Move to buildable marker {0}", _nextBuildableMarkerId));            
            #endregion
            MapGeometryManager.Instance.CameraMover.MoveByTime(_nextBuildableMarker, Constants.MoveCameraToMarkerDuration,
                                                                false, 0.2f, 0.0f,
                                                                MarkerTransitionSequence);
            // Each state sets the state that follows it, and the camera or tween callback calls
            // this method again to run it.
            _mapTransitionState = TransitionState.TweenBuildableItem;
            break;
      
        case TransitionState.TweenBuildableItem:
            // If the next marker was a buildable, trigger its transition to grab all of the incentives given 
            // during the level and deliver them before moving to the next marker
            #region Debug
            Debug.Log("Tween buildable item");
            #endregion
            _mapHud.BuildableItemTrail.FinalTweenToBuildable(_nextBuildableMarker as BuildableMarker, MarkerTransitionSequence);
            _mapTransitionState = TransitionState.MoveToCurrentMarker;
            break;
      
        case TransitionState.MoveToCurrentMarker: 
            MapGeometryManager.Instance.CameraMover.MoveByTime(_currentMarker, Constants.MoveCameraToMarkerDuration,
                                                               false, 0.0f, 0.0f,
                                                               MarkerTransitionSequence);
            
            // With a next marker the flow goes on to TransitionToNextMarker; otherwise input is
            // unblocked and the transition ends.
            if (_nextMarkerId > 0)
            {
                _mapTransitionState = TransitionState.MoveToNextMarker;
            }
            else
            {
                Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_UNBLOCK_INPUT });
                SingletonGameObject<UIManager>.Instance.UnBlockAllInput();
                SingletonGameObject<ScrimController>.Instance.DisableScrim(false);
                _mapTransitionState = TransitionState.None;
            }
            break;
       
        }
    }

    /// <summary> Called when the line animation on the last played event completes. This is being used rather than an animation complete to avoid the tweens of the
    /// rest of the map items keeping it from being called. </summary>
    /// <param name="e">The last line animation event. Holds information about the completed marker.</param>
    private void OnLevelMarkerAnimationComplete(LevelMarkerAnimationCompleteEvent e)
    {
        bool pushNotificationIncentiveShown = ShowPushNotificationIncentiveIfAvailable();

        if (pushNotificationIncentiveShown)
        {
            GameManager.Instance.Commands.ExecuteCommand();

            // While the opt-in is pending, marker animation events are not handled; the move
            // resumes when opt-in completes.
            Events.Instance.RemoveListener<LevelMarkerAnimationCompleteEvent>(OnLevelMarkerAnimationComplete);
            Events.Instance.AddListener<PushNotificationOptInCompletedEvent>(OnPushNotificationOptInCompletedEvent);
        }
        else
        {
            TransitionToNextMarker();
        }
    }

    private void OnPushNotificationOptInCompletedEvent(PushNotificationOptInCompletedEvent e)
    {
        // One-shot: it unsubscribes itself before moving on.
        Events.Instance.RemoveListener<PushNotificationOptInCompletedEvent>(OnPushNotificationOptInCompletedEvent);
        TransitionToNextMarker();
    }
    
    private void TransitionToNextMarker()
    {
        // Acts only while a post-level transition is waiting for this step; other marker line
        // animations do nothing here.
        if (_mapTransitionState == TransitionState.MoveToNextMarker)
        {
            // A sequence that suppressed the move takes over from here: the state is reset and its
            // completion event is raised instead of moving.
            if(_suppressNextMoveByTime)
            {
                _suppressNextMoveByTime = false;
                _mapTransitionState = TransitionState.None;
                Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_SUPPRESS_NEXT_MARKER_MOVE_COMPLETE });
                return;
            }

            _mapTransitionState = TransitionState.None;
           
            // Bob has finished moving to the previous checkpoint / play head, so now show the next marker ui and move to it
            if (_nextMarkerId > 0)
            {
                // The move time adds the current marker's offset so the camera does not arrive
                // before the delayed character.
                MoveCameraToMarkerId(_nextMarkerId, EvtaTix.Constants.Constants.MoveCameraToMarkerDuration + _currentMarker.TimeToNextMarkerOffset,  true , true, 0.0f, false);

                
                Events.Instance.Raise(new RunToLevelMarkerEvent(MapGeometryManager.Instance.GetMapMarkersById(_nextMarkerId)));
            }

            // Marks the last played level as handled once the move is done.
            PlayerPersistenceManager.Instance.LastPlayedLevel.LevelId = -1; 
           
        }
    }
 

      
    /// <summary>
    /// Gets the id of the current highest incomplete unlocked marker.
    /// </summary>
    /// <returns>The highest incomplete unlocked marker id.</returns>
    public int GetHighestUnlockedMarkerId()
    {
        RegionMarkerData marker = _regionData.GetHighestIncompleteUnlockedMarker();
        return marker.MarkerId;
    }

    public void OnPressedCampsite()
    {
        if(LoadingGroupManager.Instance.IsLoading || LoadingGroupManager.Instance.IsShowing || UIManager.Instance.IsPopupActive<PreLevelPopupController>() || UIManager.Instance.IsPopupActive<RunnerSelectMapPopupController>())
            return;

        Events.Instance.Raise(new MapHUDEvent { EventType = MapHUDEvent.Type.CAMPSITE_BUTTON_SELECTED });
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.TAP_BUTTON);

        UIManager.Instance.OpenPopup<RunnerSelectMapPopupController>().Init();
    }

    /// <summary>
    /// Called when the user has tapped on an object; includes levels, exit marker, and campsite
    /// </summary>
    /// <param name="marker">The tapped map marker</param>
    public void OnMarkerClicked(MapMarker marker)
    {
        // Taps are ignored while the camera moves on its own.
        if(MapGeometryManager.Instance.CameraMover.MoveByType == MapCameraSplineController.MoveType.Auto)
        {
            return;
        }
        
        if(marker == null)
        {
            DebugLog.LogError("Error opening popup");
            return;
        }

        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.TAP_BUTTON);

        RegionMarkerData markerData = SingletonGameObject<MapController>.Instance.MapRegionData.GetRegionMarkerData(marker.MarkerId);        
        bool isBuildable = marker as BuildableMarker != null;
        bool isExitMarker = marker as ExitMarker != null;
        // A marker at or behind the character's marker counts as past, so tapping it opens its UI
        // without moving the character.
        bool isPastMarker = marker.MarkerId <= MapGeometryManager.Instance.CharacterMover.CurrentMarkerID;

        // A buildable counts as past once the character has gone beyond the marker it depends on.
        if(isBuildable && markerData.DependsOnMarkerId < MapGeometryManager.Instance.CharacterMover.CurrentMarkerID)
        {
            isPastMarker = true;
        }

        // The start platform marker always takes the past-marker path.
        if (isPastMarker || marker.MarkerId == (int)CharacterMapStartMarkerID.CHARACTER_MAP_START_MARKER_PLATFORM_MARKER)
        {         
            if(isBuildable)
            {
                ShowMarkerUI(marker);
            }
            else if(isExitMarker)
            {
                OnExitMarkerClicked(marker as ExitMarker);
            }
            else if(ShowMarkerUI(marker))
            {
                // The camera moves only when ShowMarkerUI returned true, which it does except for
                // a finished or expired ladder event.
                MoveCameraToMarker(marker, Constants.MoveCameraToMarkerDuration, true, false, 0.0f, true, false);
            }
        }
        else
        {
            float durationToMarker = MapGeometryManager.Instance.CharacterMover.GetDurationToMarker(marker);
            if(durationToMarker > Constants.MoveCameraToMarkerDuration)
                durationToMarker = Constants.MoveCameraToMarkerDuration;

            // Adds the current marker's offset so the camera keeps pace with the delayed
            // character; with no current marker there is no delay.
            float timeToDelay = 0.0f;
            if (_currentMarker != null)
            {
                timeToDelay = _currentMarker.TimeToNextMarkerOffset;
            }
            
            if(isExitMarker)
            {
                MoveCameraToMarker(marker, durationToMarker + timeToDelay, true, false, 0.0f, true, false, delegate() 
                {
                    // Input is unblocked before the exit flow starts.
                    SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.Default);
                    OnExitMarkerClicked(marker as ExitMarker);
                });
            }
            else
            {
                MoveCameraToMarker(marker, durationToMarker + timeToDelay, true, false, 0.0f, true, true);
            }
           
            Events.Instance.Raise(new RunToLevelMarkerEvent(marker));
        }
    }

    /// <summary>
    /// Moves the camera up or down the spline to the desired marker
    /// </summary>
    /// <param name="marker">Target marker.</param>
    /// <param name="duration">Duration.</param>
    /// <param name="delayUIUntilMovementComplete">If set to <c>true</c> delay ui until movement complete.</param>
    /// <param name="moveProgressMarker">If set to <c>true</c> move progress marker.</param>
    /// <param name="delay">Delay.</param>
    /// <param name="startAtCurrentPosition">If set to <c>true</c> start at current position.</param>
    public void MoveCameraToMarker(MapMarker marker, float duration, bool delayUIUntilMovementComplete, bool moveProgressMarker, float delay, bool startAtCurrentPosition, bool showUI, System.Action onComplete = null)
    {
        System.Action onUIDelayComplete = null;

        if (showUI == true)
        {
            // The suppression flag covers a single UI request: it is cleared here and this one
            // request shows nothing.
            if (_suppressNextMarkerUI == true)
                _suppressNextMarkerUI = false;
            else
            {
                if (delayUIUntilMovementComplete)
                {
                    onUIDelayComplete = delegate ()
                    {
                        ShowMarkerUI(marker);
                    };
                }
                else
                {
                    ShowMarkerUI(marker);
                }
            }
        }
        // Combining onto a null delegate gives onComplete alone, so the completion callback still
        // runs when no marker UI is queued.
        onUIDelayComplete += onComplete;

        MapGeometryManager.Instance.CameraMover.MoveByTime(marker, duration, moveProgressMarker, delay, 0.0f, onUIDelayComplete);          
    }

    public bool ShowMarkerUI(MapMarker marker)
    {
        if(PlayerPersistenceManager.Instance.CurrentRegion.IsLadderEvent)
        {
            // A ladder event that has expired or been completed shows no marker UI.
            if(PlayerEventsManager.Instance.CurrentLadderEvent.Expired || PlayerEventsManager.Instance.CurrentLadderEvent.CompletedByUser)
            {
                return false;
            }
        }
        
        RegionMarkerData markerData = _regionData.GetRegionMarkerData(marker.MarkerId);

        if(markerData as LevelMarkerData != null)
        {
            OnLevelMarkerClicked(marker as LevelMarker);
        }
        else if(markerData as BuildableMarkerData != null)
        {
            OnBuildableMarkerClicked(marker as BuildableMarker);
        }
        else if(markerData as ExitMarkerData != null)
        {
            ExitMarkerData exitMarker = markerData as ExitMarkerData;
            List<int> markerIds = GameManager.Instance.RegionDataManager.GetEnabledTravelableDataIds();
            // An exit to a region that is not enabled shows the end-of-content popup instead.
            if(!markerIds.Contains(exitMarker.TargetRegionId))
            {
                UIManager.Instance.OpenPopup<EndOfContentPopupController>().Init();
            } 
        }

        return true;
    }

    public bool MoveCameraToMarkerId(int markerId, float duration = Constants.MoveCameraToMarkerDuration, bool delayUIUntilMovementComplete = true, bool moveProgressMarker = false, float delay = 0.0f, bool startAtCurrentPosition = true, bool showUI = false, System.Action onComplete = null)
    {
        if(!MapGeometryManager.Instance.MapMarkersById.ContainsKey(markerId))
        {
            DebugLog.LogError("Could not find target map marker with id: " + markerId);
            return false;
        }

        MapMarker targetMarker = MapGeometryManager.Instance.MapMarkersById[markerId];

        MoveCameraToMarker(targetMarker, duration, delayUIUntilMovementComplete, moveProgressMarker, delay, startAtCurrentPosition, showUI, onComplete);

        return true;
    }

    public bool SnapCameraToMarkerId(int markerId, System.Action onCompleteCallback = null)
    {
        if(!MapGeometryManager.Instance.MapMarkersById.ContainsKey(markerId))
        {
            DebugLog.LogError("Could not find target map marker with id: " + markerId);
            return false;
        }

        MapMarker targetMarker = MapGeometryManager.Instance.MapMarkersById[markerId];

        MapGeometryManager.Instance.CameraMover.MoveInstantly(targetMarker, 0.0f, onCompleteCallback);
       
       
        return true;
    }

    // Buildable Marker Methods
    private void OnBuildableMarkerClicked(BuildableMarker marker)
    {
        _buildableMarkerData = _regionData.GetRegionMarkerData(marker.MarkerId) as BuildableMarkerData;
        _lastOpenedBuildableMarker = marker;
        // Owning at least one of the item opens the owned view; a zero balance opens the build
        // view.
        bool hasBalance = GameStoreData.Instance.GetItemBalance(_buildableMarkerData.BuildableItemName) > 0;

        if(hasBalance)
        {
            if(!UIManager.Instance.IsPopupActive<OwnedBuildablePopupController>())
            { 
                // Input stays blocked while the owned popup is open.
                SingletonGameObject<UIManager>.Instance.BlockAllInput();
                UIManager.Instance.OpenPopup<OwnedBuildablePopupController>().Init(_buildableMarkerData);
            }
        }
        else 
        {
            if(!UIManager.Instance.IsPopupActive<BuildablePopupController>())
            {                
                // Subscribed only when the buildable is not owned; the build popup raises this
                // event when the player builds it.
                Events.Instance.AddListener<BuildableBuiltEvent>(OnBuildableBuilt);
                UIManager.Instance.OpenPopup<BuildablePopupController>().Init(_buildableMarkerData);
            } 
        }
    }

    #region HighestPlayStepMethods
    /// <summary>
    /// Called when the user has tapped on a level marker
    /// </summary>
    /// <param name="marker">The tapped level marker</param>
    private void OnLevelMarkerClicked(LevelMarker marker)
    {
        LevelMarkerData levelMarkerData = _regionData.GetRegionMarkerData(marker.MarkerId) as LevelMarkerData;
        StartCoroutine(OpenPreLevelPopup(levelMarkerData, 0.0f));
    }

    private IEnumerator OpenPreLevelPopup(LevelMarkerData markerData, float delay)
    {
        // Checked again after the delay because another call may have opened the popup in the
        // meantime.
        if(PreLevelPopupController.Instance == null)
        {
            yield return new WaitForSeconds(delay);

            if(PreLevelPopupController.Instance == null)
            {
                UIManager.Instance.OpenPopup<PreLevelPopupController>().Init(PlayerPersistenceManager.Instance.CurrentRegion.DataId, markerData.LevelId);
            }
        }
    }

    private void OnExitMarkerClicked(ExitMarker marker)
    {
        ExitMarkerData markerData = _regionData.GetRegionMarkerData(marker.MarkerId) as ExitMarkerData;
            
    
        List<int> markerIds = GameManager.Instance.RegionDataManager.GetEnabledTravelableDataIds();

        // The exit goes nowhere unless the target region is in the enabled list.
        if(!markerIds.Contains(markerData.TargetRegionId))
        {
            UIManager.Instance.OpenPopup<EndOfContentPopupController>().Init();
            return;
        }
      
        bool isCharacterOnSpline = MapGeometryManager.Instance.CharacterMover.CharacterOnSpline();

        // The exit FTUE step key is the prefix plus the current region id, so each region tracks
        // its own step.
        bool isInHartyForest = PlayerPersistenceManager.Instance.HasCompletedFTUEStep(Constants.MAP_EXIT_FTUE_ID_PREFIX + PlayerPersistenceManager.Instance.CurrentRegion.DataId);
        // The cinematic plays only while the character is on the spline and before that region's
        // step is completed.
        if (isCharacterOnSpline && markerData.HasCinematic && !isInHartyForest)
        {
            Events.Instance.Raise(new PlayMapExitCinematic() {targetRegionId = markerData.TargetRegionId});
        }
        else if(!GameSceneManager.Instance.LoadMapSceneIfAvailable(markerData.TargetRegionId))
        {
        }
    }
    #endregion

    public void OnBuildableBuilt(BuildableBuiltEvent msg)
    {
        BuildableBuilt = true;
        // Relies on _lastOpenedBuildableMarker set by OnBuildableMarkerClicked before the popup
        // raised this event.
        _lastOpenedBuildableMarker.StartBuildableTransition();
    }

    /// <summary>
    /// Called from the last opened buildable marker when movement is complete
    /// </summary>
    public void PostBuildableBuilt(RegionMarkerData markerData, float duration)
    {
        if(BuildableCameraSystem.Exists)
        {
            BuildableCameraSystem.Instance.ActivateCamera(markerData.MarkerId, false);
        }

        // Only the first dependent marker is followed; any others are ignored here.
        if (markerData.DependentMarkers.Count > 0)
        {
            // Assuming a puzzle configuration of 1 build leading to only 1 more possible build, 
            // this number will always be 0
            int markerId = markerData.DependentMarkers[0].MarkerId;
            RegionMarkerData dependentMarkerData = SingletonGameObject<MapController>.Instance.MapRegionData.GetRegionMarkerData(markerId);
            
            // A non-positive duration falls back to the default camera move time.
            if(duration <= 0)
            {
                duration = EvtaTix.Constants.Constants.MoveCameraToMarkerDuration;
            }
            
            // Adds the character's run time, then caps the total. With a 2 second default, a 1.5
            // second run and a 2 second cap this gives 3.5, capped to 2.
            duration += SingletonGameObject<MapGeometryManager>.Instance.CharacterMover.GetDurationToMarker(SingletonGameObject<MapGeometryManager>.Instance.GetMapMarkersById(markerId));
            if(duration > Constants.MoveCameraToMarkerDuration)
            {
                duration = Constants.MoveCameraToMarkerDuration;
            }
                
            // The offset is added after the cap, so the final time can exceed the cap by this
            // amount, e.g. 2 + 0.5 = 2.5.
            duration += SingletonGameObject<MapController>.Instance.GetMapMarkerByMarkerId(markerData.MarkerId).TimeToNextMarkerOffset; //To compensate for character movement delay

            Events.Instance.Raise(new RunToLevelMarkerEvent(SingletonGameObject<MapGeometryManager>.Instance.GetMapMarkersById(markerId)));
            MoveCameraToMarkerId(dependentMarkerData.MarkerId, duration, true, true, Constants.MoveCameraToMarkerDelayPostBuildable, true);

            // Reset so the next build starts from false.
            BuildableBuilt = false;
        }
    }

    #region FacebookMethods

    /// <summary>
    /// Handles Facebook login
    /// </summary>
    public void OnFBLogin()
    {
        Events.Instance.Raise(new AuthEvent() { EventType = AuthEvent.Type.FBLoginRequested });
    }

    /// <summary>
    /// Handles Facebook Invite friends
    /// </summary>
    public void OnFBInviteFriends()
    {
        SingletonGameObject<SocialManager>.Instance.InviteFriends();
    }

    /// <summary>
    /// Handles Facebook Send Gifts
    /// </summary>
    public void OnFBSendGifts()
    {
        SingletonGameObject<SocialManager>.Instance.SendLives();
    }

    /// <summary>
    /// Handles Facebook Request Gifts
    /// </summary>
    public void OnFBRequestGifts()
    {
        SingletonGameObject<SocialManager>.Instance.RequestLives();
    }

    #endregion

    public void OnOfferWall()
    {
        GameManager.Instance.AdsManager.ShowOfferWall();
    }

    public void OnHelp()
    {
        CymetecPlatform.Instance.ShowHelp();
    }

    /// <summary>
    /// Called when the mobile currency "+" button is clicked; Launches the store.
    /// </summary>
    public void OnOpenStore()
    {
        SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>().Init("menu", true);
    }

    /// <summary>
    /// Called when the "Sign Up" button is pressed by the tooltip; Launches the 
    /// store.
    /// </summary>
    public void OnOpenSoftCurrencyStore()
    {
        SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>().Init("menu", false);
    }

    public void OnShowSettings()
    {
        SingletonGameObject<UIManager>.Instance.OpenPopup<SettingsPopupController>().Init();
    }

    public MapMarker GetMapMarkerByMarkerId(int markerId)
    {
        // Throws if the id is not in the map; MoveCameraToMarkerId and SnapCameraToMarkerId check
        // first.
        return MapGeometryManager.Instance.MapMarkersById[markerId];
    }


    #region SequenceEvent

    /// <summary>Handles a sequence event message.</summary>
    /// <param name="msg"></param>
    private void HandleSequenceEvent(SequenceEvent msg)
    {
        switch (msg.Event)
        {
            case SequenceEvent.EventType.SEQUENCE_ITEM_FLY_3D_SCENE:
                MapGeometryManager.Instance.CameraMover.MoveInstantly(msg.Fly3DBeginMarker, 0.0f, null);
                MapGeometryManager.Instance.CameraMover.MoveByTime(msg.Fly3DEndMarker, msg.Fly3DDuration, msg.MoveProgressMarker, 0.5f, 0.0f, msg.callback);
                break;

            case SequenceEvent.EventType.SEQUENCE_ITEM_SUPPRESS_NEXT_MARKER_UI:
                _suppressNextMarkerUI = true;
                break;

            case SequenceEvent.EventType.SEQUENCE_ITEM_UNSUPPRESS_NEXT_MARKER_UI:
                _suppressNextMarkerUI = false;
                break;

            case SequenceEvent.EventType.SEQUENCE_ITEM_SUPPRESS_NEXT_MARKER_MOVE:
                _suppressNextMoveByTime = true;
                break;

            case SequenceEvent.EventType.SEQUENCE_ITEM_UNSUPPRESS_NEXT_MARKER_MOVE:
                _suppressNextMoveByTime = false;
                break;

			default:
				break;
        }
    }

    #endregion


    private void OnProgressEventUpdated(ProgressEventUpdatedEvent msg)
    {
        if(PlayerEventsManager.Instance.CurrentProgressEvent == null)
            return;
        
        if(PlayerPersistenceManager.Instance.LastPlayedLevel.Success == false)
        {            
            return;
        }
        
        int levelId = PlayerPersistenceManager.Instance.LastPlayedLevel.LevelId;
        bool canShowReward = PlayerEventsManager.Instance.CurrentProgressEvent.CanShowRewardForCompletedLevel(levelId);

        if(canShowReward)
        {
        }
    }
}
