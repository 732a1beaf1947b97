/*
 * Manages ad state and the platform ad callbacks for offer walls, rewarded (incentivized) videos
 * and interstitials. The constructor seeds a per-type status record and subscribes to the platform
 * callbacks, which then flip each type's ready flag. OnExperimentDataLoaded resets the enabled
 * flags and placement lists and rebuilds them from "ads_" experiment variables. A rewarded video
 * runs in three steps: a server init report, then the platform show, then deferred server polling
 * that confirms the reward and refreshes the daily caps. Progress is reported through
 * IncentivizedAdEvent and InterstitialAdEvent on the shared event bus. _currentlyPlayingPlacement
 * is the shared state linking the show request to the finish and verify callbacks.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using EvtaTix.Utilities;
using Cymetec;

namespace EvtaTix.Ads
{
    /// <summary>
    ///     Coordinates all ad related functionality.  Interfaces with 3rd party ad adapters to provide cross network ad serving
    /// </summary>
    public class GameAdsManager
    {
        /// <summary>
        ///     The placement for the rewarded video currently playing, or invalid for none
        /// </summary>
        private RewardedVideoPlacement _currentlyPlayingPlacement;
        
        /// <summary>
        /// This value is used twice: it is divided into IncentivizedAdVerifyTimeout to get the
        /// retry count (30 / 5 = 6), and one second less than it (4 seconds) is the delay between
        /// verification retries.
        /// </summary>
        private readonly float PendingVerificationRetryDelaySeconds = 5f;
        
        // We report status by ad type, but interstitials need a way to differentiate where they are triggered from.
        private System.Collections.Generic.Dictionary<AdType, AdStatus> _adStatusByType = new System.Collections.Generic.Dictionary<AdType, AdStatus>();
        
        
        /// <summary>
        ///     A list of the interstitial placements that are currently enabled.
        /// </summary>
        private System.Collections.Generic.List<InterstitialPlacement> _enabledInterstitialPlacements =
            new System.Collections.Generic.List<InterstitialPlacement>();

        /// <summary>
        ///     A list of the rewarded video placements that are currently enabled.
        /// </summary>
        private System.Collections.Generic.List<RewardedVideoPlacement> _enabledRewardedVideoPlacements =
            new System.Collections.Generic.List<RewardedVideoPlacement>();
        
        /// <summary>
        /// Starts with an empty cap table, so every rewarded placement counts as capped and
        /// disabled until RefreshAdCaps first succeeds.
        /// </summary>
        private IncentivizedAdCaps _incentivizedAdCaps = new IncentivizedAdCaps();
        
        /// <summary>
        ///     Amount of moves to give to players when watching a rewarded video for moves
        /// </summary>
        public int RewardVideoMovesAmount { get; private set; }
        
        /// <summary>
        ///     Max allowed duration in seconds when verifying a successful incentivized ad view
        /// </summary>
        public int IncentivizedAdVerifyTimeout { get; set; }
        
        /// <summary>
        ///     How many times to attempt verification before giving up
        /// </summary>
        private int PendingVerificationRetries { get; set; }
        
        public GameAdsManager()
        {
            // Read when a rewarded video finishes, to set PendingVerificationRetries; with 30 this
            // gives 6 status checks before giving up.
            IncentivizedAdVerifyTimeout = 30;  // 30 seconds

            // Experiment data decides which ad types and placements are enabled, and startup
            // completion triggers the first prefetches and the cap fetch.
            Events.Instance.AddListener<PlayerExperimentDataLoadedEvent>(OnExperimentDataLoaded);
            Events.Instance.AddListener<StartupCompleteEvent>(OnStartupComplete);
            // Every AdType gets an entry here, before any callback can fire, because
            // SetReadyStatus and the accessors index the dictionary directly and would throw on a
            // missing key. All types start both disabled and not ready.
            foreach (AdType type in Enum.GetValues(typeof(AdType)))
            {
                _adStatusByType[type] = new AdStatus();
            }

            // The platform ads manager is initialized before the handlers below are attached to
            // its callbacks.
            CymetecPlatform.Instance.AdsManager.Init();
            
            // Subscribe to ads manager callbacks
            InitializeOfferWall();
            InitializeIncentivized();
            InitializeInterstitial();
        }

        /// <summary>
        /// AdStatus is a struct, so the dictionary indexer returns a copy. The changed copy must be
        /// written back, or the change is lost.
        /// </summary>
        private void SetReadyStatus(AdType adType, bool ready)
        {
            var status = _adStatusByType[adType];
            status.IsReady = ready;
            _adStatusByType[adType] = status;
        }
        
        /// <summary>
        /// Only clears the interstitial enabled flag. A later OnExperimentDataLoaded can enable it
        /// again through SetInterstitialEnabled.
        /// </summary>
        public void DisableInterstitials()
        {
            var status = _adStatusByType[AdType.Interstitial];
            status.IsEnabled = false;
            _adStatusByType[AdType.Interstitial] = status;
        }
        

        //----------------------------------------------------------------------
        // START Accessors
        //----------------------------------------------------------------------

         

        /// <summary>
        ///     Whether or not the offer wall is ready to be shown
        /// </summary>
        public bool IsOfferWallAvailable => IsAdAvailable(AdType.Offerwall);

        /// <summary>
        /// Used to determine if a given ad type is available to show.
        /// If the ad type is not available, it should not be shown.
        /// </summary>
        public bool IsAdAvailable(AdType adType)
        {
            // A type is available only when it is enabled (the global feature gate is open and the
            // type's flag is set) and the platform has reported a loaded ad for it.
            return IsAdEnabled(adType) && _adStatusByType[adType].IsReady;
        }

        /// <summary>
        ///     Whether or not the adsfeature is disabled at all
        /// </summary>
        public bool IsAdsFeatureDisabled
        {
            get
            {
                // Checks the game-wide ADS feature gate, so this overrides every per-type flag in
                // _adStatusByType.
                if (SingletonGameObject<GameManager>.Instance.FeatureGates.IsFeatureDisabled(FeatureGates.FeatureType.ADS))
                {
                    return true;
                }

                return false;
            }
        }
        
        /// <summary>
        /// Returns if a particular ad type is enabled or not.
        /// </summary>
        public bool IsAdEnabled(AdType adType) 
        {
            if (IsAdsFeatureDisabled)
            {
                return false;
            }
            
            // This flag is only set by OnExperimentDataLoaded and its helpers, and cleared by
            // DisableInterstitials.
            return _adStatusByType[adType].IsEnabled;
        }

        /// <summary>
        ///     Whether or not rewarded video ads are enabled for a specified placement
        /// </summary>
        public bool IsRewardedVideoAdEnabled(RewardedVideoPlacement placement)
        {
            // Three conditions must all hold: the rewarded video type is enabled, the placement
            // was switched on by experiment data, and the server-side daily cap still has views
            // left.
            return IsAdEnabled(AdType.RewardedVideo) &&
                   _enabledRewardedVideoPlacements.Contains(placement) &&
                   !HasRewardedVideoAdReachedCap(placement);
        }

        private bool HasRewardedVideoAdReachedCap(RewardedVideoPlacement placement)
        {
            // A cap entry missing from the table reports 0 remaining, which also counts as
            // reached. A negative remainder, where the count is above the limit, also counts as
            // reached.
            if (_incentivizedAdCaps.GetRemainingCountForPlacement(placement) <= 0)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        ///     Whether or not rewarded video ads are currently available to view for a specified placement
        /// </summary>
        public bool IsRewardedVideoAdAvailable(RewardedVideoPlacement placement)
        {
            // Readiness is tracked per ad type, not per placement, so any loaded rewarded video
            // makes every enabled placement available.
            if (!IsRewardedVideoAdEnabled(placement))
            {
                return false;
            }

            return IsAdAvailable(AdType.RewardedVideo);
        }

        /// <summary>
        ///     whether or not an interstitial ad of a specified placement is currently available
        /// </summary>
        public bool IsInterstitialAvailable(InterstitialPlacement placement)
        {
            // Unlike rewarded video, interstitials have no cap check. Only the type's availability
            // and the placement list are used.
            if (!IsAdAvailable(AdType.Interstitial))
            {
                return false;
            }

            return _enabledInterstitialPlacements.Contains(placement);
        }

        private void OnStartupComplete(StartupCompleteEvent msg)
        {
            if (IsAdsFeatureDisabled)
            {
                return;
            }
            
            // The platform user id is set before any load request is made. With the feature gate
            // closed, nothing is prefetched and the caps are never fetched here.
            CymetecPlatform.Instance.AdsManager.SetUserId(SingletonGameObject<GameManager>.Instance.AuthManager.IdentityId);
            
            // Rewarded videos are not prefetched here, because PrefetchRewardedVideo needs a
            // placement.
            PrefetchInterstitial();
            PrefetchOfferWall();
            RefreshAdCaps();
        }

        #region Offer wall
        
        /// <summary>
        /// Shows the configurable offer wall.
        /// </summary>
        public void ShowOfferWall()
        {
            CymetecPlatform.Instance.AdsManager.ShowOfferWall();
        }
        #endregion Offerwall
        
        #region Incentivized Ads

        /// <summary>
        ///     Show an incentivized ad
        /// </summary>
        public void ShowRewardedVideo(RewardedVideoPlacement placement)
        {
            // The placement is stored before anything else, because the shown and finished
            // callbacks read it to label analytics and to choose which reward to verify.
            _currentlyPlayingPlacement = placement;
            
            // Open the popup normally (maybe queued)
            SingletonGameObject<UIManager>.Instance.OpenPopup<PendingIncentivizedAdPopupController>().Init(_currentlyPlayingPlacement);

            // A fresh GUID identifies this view in the server init report.
            var uniqueId = Guid.NewGuid().ToString();
            string rewardTransactionType = GetRewardCurrencyTypeForPlacement(placement);
            // The platform show call only runs after the server accepts the init report. On
            // failure, only IncentivizedInitFailed is raised, and _currentlyPlayingPlacement keeps
            // the requested placement.
            SingletonGameObject<TransactionServer.PlayerTransactionManager>.Instance.ReportIncentivizedAdInit(uniqueId,rewardTransactionType, result => {

                if (!result.Successful)
                {
                    DebugLog.LogError("Failed to initialize incentivized ad: " + result.Data);
                    Events.Instance.Raise(new IncentivizedAdEvent {EventType = IncentivizedAdEvent.Type.IncentivizedInitFailed});
                }
                else
                {
                    // The zone id comes from the placement. A placement with no mapping gets an
                    // empty zone id.
                    CymetecPlatform.Instance.AdsManager.ShowIncentivized(GetZoneIdForPlacement(placement));
                }
            });
        }

        /// <summary>
        ///     Request to prefetch an interstitial ad
        /// </summary>
        public void PrefetchInterstitial()
        {
            CymetecPlatform.Instance.AdsManager.LoadInterstitial();
        }

        /// <summary>
        ///     Request to prefetch an incentivized ad
        /// </summary>
        public void PrefetchRewardedVideo(RewardedVideoPlacement placement)
        {
            // Disabled or capped placements return without a load request, so the ready flag is
            // left unchanged.
            if (!IsRewardedVideoAdEnabled(placement))
            {
                return;
            }
            // This also records the placement as current. The ready flag is cleared until the
            // platform reports a load result for the zone.
            _currentlyPlayingPlacement = placement;
            SetReadyStatus(AdType.RewardedVideo, false);
            CymetecPlatform.Instance.AdsManager.LoadIncentivized(GetZoneIdForPlacement(placement));
        }

        /// <summary>
        /// Maps each rewarded placement to the zone string sent to the platform for load and show
        /// calls. Invalid and any unlisted placement fall through to an empty string.
        /// </summary>
        private string GetZoneIdForPlacement(RewardedVideoPlacement placement)
        {
            switch (placement)
            {
                case RewardedVideoPlacement.HardCurrency:
                    return "74b5d83a";
                case RewardedVideoPlacement.Lives:
                    return "32b84504";
                case RewardedVideoPlacement.Moves:
                    return "66705ed7";
                case RewardedVideoPlacement.SingleBreaker:
                    return "30fdb1b4";
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        ///     main entry function to show an interstitial.  IMPORTANT: this will display whatever interstitial is available,
        ///     regardless of placement.  If you want allow the player to opt-out (e.g. by completing an IAP in the shop) then
        ///     you should wait for InterstitialEvent Finished before granting the IAP
        /// </summary>
        /// <param name="placement">Where in the app this ad is being displayed</param>
        public void ShowInterstitial(InterstitialPlacement placement)
        {
            CymetecPlatform.Instance.AdsManager.ShowInterstitial();
        }

        #endregion Incentivized Ad
        
        #region Internal Handling

        /// <summary>
        /// Pre-fetch the next Offer Wall
        /// </summary>
        private void PrefetchOfferWall()
        {
            // Both the global gate and the offer-wall enabled flag must allow it. Otherwise no
            // load request is sent, and IsOfferWallAvailable stays false.
            if (IsAdsFeatureDisabled)
            {
                return;
            }
            var status = _adStatusByType[AdType.Offerwall];
            if (!status.IsEnabled)
            {
                return;
            }
            
            CymetecPlatform.Instance.AdsManager.LoadOfferWall();
        }

        private void InitializeOfferWall()
        {
            // Marks the offer wall ready once the platform reports it loaded.
            CymetecPlatform.Instance.AdsManager.OnOfferWallLoaded += (() =>
            {
                SetReadyStatus(AdType.Offerwall, true);
            });
            CymetecPlatform.Instance.AdsManager.OnOfferWallLoadFailed += ((string reason) =>
            {
            });
            // Showing consumes the loaded wall, so the ready flag is cleared and the next one is
            // requested straight away.
            CymetecPlatform.Instance.AdsManager.OnOfferWallShown += (() =>
            {
                TrackAdEvent("offerwall", "offerwall");
                SetReadyStatus(AdType.Offerwall, false);
                PrefetchOfferWall();
            });
            CymetecPlatform.Instance.AdsManager.OnOfferWallShowFailed += ((string reason) => 
            {
            });
            CymetecPlatform.Instance.AdsManager.OnOfferWallFinished += () =>
            {
                // When the wall closes, a message popup is opened for the player.
                SingletonGameObject<UIManager>.Instance.OpenPopup<OfferwallMessagePopupController>().Init();
            };
        }

        private void InitializeIncentivized()
        {
            CymetecPlatform.Instance.AdsManager.OnIncentivizedLoaded += (() =>
            {
                // Ready is set before the event is raised, so listeners that call
                // IsRewardedVideoAdAvailable see the new state.
                SetReadyStatus(AdType.RewardedVideo, true);
                Events.Instance.Raise(new IncentivizedAdEvent {EventType = IncentivizedAdEvent.Type.IncentivizedLoaded});
            });
            CymetecPlatform.Instance.AdsManager.OnIncentivizedLoadFailed += ((string reason) =>
            {
                SetReadyStatus(AdType.RewardedVideo, false);
                Events.Instance.Raise(new IncentivizedAdEvent {EventType = IncentivizedAdEvent.Type.IncentivizedLoadFailed, Status = reason});
            });
            CymetecPlatform.Instance.AdsManager.OnIncentivizedShown += (() =>
            {
                // Showing consumes the loaded video, so it reads as unavailable until another
                // PrefetchRewardedVideo succeeds.
                SetReadyStatus(AdType.RewardedVideo, false);
                TrackAdEvent("incentivized_ad", _currentlyPlayingPlacement.ToString());
                Events.Instance.Raise(new IncentivizedAdEvent {EventType = IncentivizedAdEvent.Type.IncentivizedShown});
            });
            CymetecPlatform.Instance.AdsManager.OnIncentivizedShowFailed += ((string reason) => 
            {
                // Resetting the placement here means a later finished callback takes the
                // unverified branch.
                _currentlyPlayingPlacement = RewardedVideoPlacement.Invalid;
                Events.Instance.Raise(new IncentivizedAdEvent {EventType = IncentivizedAdEvent.Type.IncentivizedShowFailed, Status = reason });
            });
            CymetecPlatform.Instance.AdsManager.OnIncentivizedFinished += (() =>
            {
                // Verification only starts when a placement was recorded by ShowRewardedVideo or
                // PrefetchRewardedVideo.
                if (_currentlyPlayingPlacement != RewardedVideoPlacement.Invalid)
                {
                    // trigger an event such that the app doesn't query against incentivized reports until
                    // 2 seconds after the ad is complete.  wait a few seconds after the incentivized ad is called
                    // to give chartboost time to finish up and give us the reward callback
                    AnalyticsManager.StartProcessTimer("ads_incentivized_verify");
                    // Integer cast of timeout divided by delay, for example 30 / 5 = 6. The first
                    // check runs 2 seconds later and up to five retries follow 4 seconds apart,
                    // about 22 seconds in all.
                    PendingVerificationRetries = (int) (IncentivizedAdVerifyTimeout /
                                                       PendingVerificationRetryDelaySeconds);
                    // The placement is copied into a local because the field is set to Invalid at
                    // the end of this handler, before the deferred check runs.
                    var placement = _currentlyPlayingPlacement;
                    SingletonGameObject<DeferredEventProcessor>.Instance.QueueEvent(() =>
                    {
                        CheckIncentivizedAdCompletion(placement);
                    }, 2.0f);
                }
                else
                {
                    DebugLog.LogError("Unspecified ad placement, cannot verify reward");
                    Events.Instance.Raise(new IncentivizedAdEvent {EventType = IncentivizedAdEvent.Type.IncentivizedVerifyFailed});
                }

                // IncentivizedFinished is raised in both branches, after any verify failure event,
                // and then the placement is cleared for the next view.
                Events.Instance.Raise(new IncentivizedAdEvent {EventType = IncentivizedAdEvent.Type.IncentivizedFinished});
                _currentlyPlayingPlacement = RewardedVideoPlacement.Invalid;
            });
        }

        private void InitializeInterstitial()
        {
            CymetecPlatform.Instance.AdsManager.OnInterstitialLoaded += (() =>
            {
                SetReadyStatus(AdType.Interstitial, true);
            });
            CymetecPlatform.Instance.AdsManager.OnInterstitialLoadFailed += ((string reason) =>
            {
                SetReadyStatus(AdType.Interstitial, false);
            });
            CymetecPlatform.Instance.AdsManager.OnInterstitialShown += (() =>
            {
                // Interstitial analytics carry an empty context, because the show call does not
                // keep the placement.
                TrackAdEvent("interstitial", string.Empty);
                SetReadyStatus(AdType.Interstitial, false);
                // The next interstitial is requested as soon as one is shown, so a new one can
                // load before the next show call.
                PrefetchInterstitial();
                Events.Instance.Raise(new InterstitialAdEvent { EventType = InterstitialAdEvent.Type.InterstitialShown });
            });
            CymetecPlatform.Instance.AdsManager.OnInterstitialShowFailed += ((string reason) => 
            {
            });
            CymetecPlatform.Instance.AdsManager.OnInterstitialFinished += (() =>
            {
                Events.Instance.Raise(new InterstitialAdEvent { EventType = InterstitialAdEvent.Type.InterstitialFinished });
            });
        }

        /// <summary>
        /// Maps a placement to the server's reward currency type string. It is used both for server
        /// calls and as the key into the cap table, so Invalid gives an empty string and no cap
        /// entry.
        /// </summary>
        private static string GetRewardCurrencyTypeForPlacement(RewardedVideoPlacement placement)
        {
            switch (placement)
            {
                case RewardedVideoPlacement.HardCurrency:
                    return "INCENTIVIZED_HARD_CURRENCY";
                case RewardedVideoPlacement.Lives:
                    return "INCENTIVIZED_LIVES";
                case RewardedVideoPlacement.Moves:
                    return "INCENTIVIZED_MOVES";
                case RewardedVideoPlacement.SingleBreaker:
                    return "INCENTIVIZED_SINGLE_BREAKER";
            }

            return string.Empty;
        }

        /// <summary>
        ///     External experiment data has been fetched for this device
        /// </summary>
        private void OnExperimentDataLoaded(PlayerExperimentDataLoadedEvent msg)
        {
            // set everything to false and default
            foreach (AdType type in Enum.GetValues(typeof(AdType)))
            {
                // Only IsEnabled is reset. IsReady keeps whatever the platform last reported.
                var status = _adStatusByType[type];
                status.IsEnabled = false;
                _adStatusByType[type] = status;
            }

            // The placement lists are replaced with new empty ones, so only placements switched on
            // by this payload stay enabled.
            _enabledInterstitialPlacements = new System.Collections.Generic.List<InterstitialPlacement>();
            _enabledRewardedVideoPlacements = new System.Collections.Generic.List<RewardedVideoPlacement>();
            _currentlyPlayingPlacement = RewardedVideoPlacement.Invalid;

            // With no variables, every type stays disabled and both placement lists stay empty.
            if (msg.ExperimentVariables == null)
            {
                return;
            }
            
            foreach (var pair in msg.ExperimentVariables)
            {
                var key = pair.Key;
                // Keys without the "ads_" prefix are ignored, and unknown "ads_" keys match no
                // branch below.
                if (!key.StartsWith("ads_"))
                {
                    continue;
                }
                if (key == "ads_enabled")
                {
                    // bool.Parse accepts only "true" or "false" (case-insensitive). Any other
                    // value throws and ends the loop, so later keys are not applied.
                    var v = bool.Parse(pair.Value.ToString());
                    // this should already be disabled by the gamemanager, but do it anyway just in case
                    if (!v)
                    {
                        // Only a false value acts. A true value does not reopen a feature gate
                        // that is already closed.
                        SingletonGameObject<GameManager>.Instance.FeatureGates.SetLeanplumFeatureDisabled(FeatureGates.FeatureType.ADS);
                    }
                }
                else if (key == "ads_offerwall_enabled")
                {
                    var v = bool.Parse(pair.Value.ToString());
                    var status = _adStatusByType[AdType.Offerwall];
                    status.IsEnabled = v;
                    _adStatusByType[AdType.Offerwall] = status;
                    
                }
                else if (key == "ads_video_hardcurrency_enabled")
                {
                    var v = bool.Parse(pair.Value.ToString());
                    SetRewardedVideoEnabled(RewardedVideoPlacement.HardCurrency, v);
                }
                else if (key == "ads_video_lives_enabled")
                {
                    var v = bool.Parse(pair.Value.ToString());
                    SetRewardedVideoEnabled(RewardedVideoPlacement.Lives, v);
                }
                else if (key == "ads_video_singlebreaker_enabled")
                {
                    var v = bool.Parse(pair.Value.ToString());
                    SetRewardedVideoEnabled(RewardedVideoPlacement.SingleBreaker, v);
                }
                else if (key == "ads_video_moves_enabled")
                {
                    var v = bool.Parse(pair.Value.ToString());
                    SetRewardedVideoEnabled(RewardedVideoPlacement.Moves, v);
                }
                else if (key == "ads_video_moves_amount")
                {
                    // int.Parse throws on any non-integer text, and the amount is kept until a
                    // later payload sets it again.
                    var v = int.Parse(pair.Value.ToString());
                    RewardVideoMovesAmount = v;
                }
                else if (key == "ads_interstitial_postreward_enabled")
                {
                    var v = bool.Parse(pair.Value.ToString());
                    SetInterstitialEnabled(InterstitialPlacement.PostReward, v);
                }
                else if (key == "ads_interstitial_prereward_enabled")
                {
                    var v = bool.Parse(pair.Value.ToString());
                    SetInterstitialEnabled(InterstitialPlacement.PreReward, v);
                }
                else if (key == "ads_interstitial_postloss_enabled")
                {
                    var v = bool.Parse(pair.Value.ToString());
                    SetInterstitialEnabled(InterstitialPlacement.PostLoss, v);
                }
            }
        }

        private void SetRewardedVideoEnabled(RewardedVideoPlacement placement, bool enabled)
        {
            var status = _adStatusByType[AdType.RewardedVideo];
            // The OR means one enabled placement enables the whole rewarded type. A false value
            // never turns it off; only the reset in OnExperimentDataLoaded does.
            status.IsEnabled |= enabled;
            _adStatusByType[AdType.RewardedVideo] = status;

            if (enabled)
            {
                // A key that appears twice adds the placement twice. Contains is unaffected by
                // this.
                _enabledRewardedVideoPlacements.Add(placement);    
            }
        }

        private void SetInterstitialEnabled(InterstitialPlacement placement, bool enabled)
        {
            var status = _adStatusByType[AdType.Interstitial];
            // The same OR rule as rewarded video applies: any enabled interstitial placement
            // enables the interstitial type.
            status.IsEnabled |= enabled;
            _adStatusByType[AdType.Interstitial] = status;

            if (enabled)
            {
                _enabledInterstitialPlacements.Add(placement);    
            }
        }
        
        /// <summary>
        ///     Asks the server whether the reward for watching an ad has been granted
        /// </summary>
        private void CheckIncentivizedAdCompletion(RewardedVideoPlacement placement)
        {
            string rewardTransactionType = GetRewardCurrencyTypeForPlacement(placement);
            // The server is asked for the status of the reward currency type tied to the
            // placement, not for a single view id.
            SingletonGameObject<TransactionServer.PlayerTransactionManager>.Instance.FetchIncentivizedAdStatus(rewardTransactionType, result =>
            {
                if (!result.Successful)
                {
                    DebugLog.LogError("Failed to fetch status for incentivized ad: " + result.Data);
                    AnalyticsManager.StopProcessTimer("ads_incentivized_verify");
                    Events.Instance.Raise(new IncentivizedAdEvent {EventType = IncentivizedAdEvent.Type.IncentivizedVerifyFailed});
                    return;
                }

                // The anonymous object serves only as a shape template for
                // DeserializeAnonymousType. Its field names must match the server's JSON keys.
                var anonymousTypeObject = new
                {
                    rewardTransactionType = string.Empty,
                    networkUserId = string.Empty,
                    status = PendingAdStatus.NONE,
                    pendingRewardCreate = long.MinValue,
                    currencyAmount = int.MinValue
                };
                var pendingStatus =
                    JsonConvert.DeserializeAnonymousType(result.Data, anonymousTypeObject);

                // Only COMPLETED grants the reward. PENDING retries, and every other status, NONE
                // included, fails verification.
                if (pendingStatus.status == PendingAdStatus.COMPLETED)
                {
                    // The same response payload is passed on to refresh the player's lives and
                    // inventory, so the server's grant shows up locally.
                    SingletonGameObject<PlayerPersistenceManager>.Instance.ParsePlayerLivesAndInventory(result.Data);
                    AnalyticsManager.StopProcessTimer("ads_incentivized_verify");
                    Events.Instance.Raise(new IncentivizedAdEvent {EventType = IncentivizedAdEvent.Type.IncentivizedVerified});

                    var adPlacement = placement.ToString();
                    AnalyticsManager.TrackIncentivizedAdTransaction(result.ID, placement,
                        pendingStatus.currencyAmount, adPlacement);
                        
                    // Caps are re-fetched after a confirmed view, so the placement's remaining
                    // count and its enabled state reflect this view.
                    RefreshAdCaps();
                }
                else if (pendingStatus.status == PendingAdStatus.PENDING)
                {
                    // The counter is decremented before the test. Starting from 6, checks two to
                    // six are retries, and the sixth PENDING result ends with a failure.
                    PendingVerificationRetries--;
                    if (PendingVerificationRetries > 0)
                    {
                        // The retry wait is one second shorter than the delay used to compute the
                        // retry count, so with 5 it is 4 seconds.
                        var retryDelay = PendingVerificationRetryDelaySeconds - 1;
                        SingletonGameObject<DeferredEventProcessor>.Instance.QueueEvent(() =>
                        {
                            CheckIncentivizedAdCompletion(placement);
                        }, retryDelay);
                        
                    }
                    else
                    {
                        // Running out of retries raises the same failure event as a server error
                        // or an unknown status.
                        Events.Instance.Raise(new IncentivizedAdEvent {EventType = IncentivizedAdEvent.Type.IncentivizedVerifyFailed});
                    }
                }
                else
                {
                    // Covers NONE and any other non-pending status.
                    AnalyticsManager.StopProcessTimer("ads_incentivized_verify");
                    Events.Instance.Raise(new IncentivizedAdEvent {EventType = IncentivizedAdEvent.Type.IncentivizedVerifyFailed});
                }
            });
        }

        private void RefreshAdCaps()
        {
            // On a failed request or a parse error, the previous cap table is kept, so placements
            // stay capped or uncapped as before.
            SingletonGameObject<TransactionServer.PlayerTransactionManager>.Instance.FetchIncentivizedAdCaps(result =>
            {
                if (!result.Successful)
                {
                    DebugLog.LogError("Error fetching ad caps: " + result.Data);
                    return;
                }

                try
                {
                    // The whole cap object is replaced, not merged, so currency types missing from
                    // the response report 0 remaining afterwards.
                    _incentivizedAdCaps = JsonConvert.DeserializeObject<IncentivizedAdCaps>(result.Data);
                    // IncentivizedAdCapsUpdated is raised only after the new table is stored, so
                    // listeners can re-query placement availability.
                    Events.Instance.Raise(new IncentivizedAdEvent
                    {
                        EventType = IncentivizedAdEvent.Type.IncentivizedAdCapsUpdated
                    });
                }
                catch (Exception e)
                {
                    DebugLog.LogError("Error parsing ad caps: " + e.Message);
                }
            });
        }

        private void TrackAdEvent(string type, string context)
        {
            // The common metrics are extended with the ad class, the context (placement name or
            // empty) and a fixed "ad" type, then tracked as a UI event named "ad".
            var dictionary = AnalyticsManager.BuildCommonMetricsDictionary();
            dictionary["class"] = type;
            dictionary["context"] = context;
            dictionary["type"] = "ad";
            AnalyticsManager.TrackUIEvent("ad", dictionary);
        }
        #endregion Internal Handling
        
        // This mirrors the server-side IncentivizedAdCaps class
        private class IncentivizedAdCaps
        {
            
            /// <summary>
            /// Keyed by reward currency type strings from GetRewardCurrencyTypeForPlacement, each
            /// holding that type's daily limit and current count.
            /// </summary>
            public Dictionary<string, AdCap> currencyTypeStatuses;
            public class AdCap
            {
                public int dailyLimit;
                public int currentDailyCount;
            }

            public IncentivizedAdCaps()
            {
                currencyTypeStatuses = new Dictionary<string, AdCap>();    
            }

            /// <summary>
            /// Remaining views equal the daily limit minus the current count; for example, a limit
            /// of 5 with 3 used gives 2. A missing key logs an error and returns 0, which disables
            /// the placement.
            /// </summary>
            public int GetRemainingCountForPlacement(RewardedVideoPlacement placement)
            {
                string rewardCurrencyType = GetRewardCurrencyTypeForPlacement(placement);
                if (!currencyTypeStatuses.ContainsKey(rewardCurrencyType))
                {
                    DebugLog.LogError("Could not find ad cap entry for placement: " + rewardCurrencyType);
                    return 0;
                }
                return currencyTypeStatuses[rewardCurrencyType].dailyLimit - currencyTypeStatuses[rewardCurrencyType].currentDailyCount;
            }
        }

        /// <summary>
        /// A value type, which is why every update in this class reads, changes, then writes the
        /// entry back.
        /// </summary>
        private struct AdStatus
        {
            public bool IsEnabled;
            public bool IsReady;
        }
        
        /// <summary>
        /// Matched against the status field of the server's verification response.
        /// </summary>
        private enum PendingAdStatus
        {
            NONE, PENDING, COMPLETED
        }
    }

    /// <summary>
    ///     Incentivized Ad Event - for use with the Cymetec.Events message system
    /// </summary>
    public class IncentivizedAdEvent : GameEvent
    {
        /// <summary>
        /// Raised by GameAdsManager at each stage of a rewarded view: load, show, finish, server
        /// verification, init failure and cap refresh.
        /// </summary>
        public enum Type
        {
            IncentivizedLoaded,
            IncentivizedLoadFailed,
            IncentivizedShown,
            IncentivizedShowFailed,
            IncentivizedFinished,
            IncentivizedVerified,
            IncentivizedVerifyFailed,
            IncentivizedInitFailed,
            IncentivizedAdCapsUpdated
        }

        public Type EventType;
        
        /// <summary>
        /// Carries the platform's failure reason for IncentivizedLoadFailed and
        /// IncentivizedShowFailed, and is left unset for the other event types.
        /// </summary>
        public string Status;
    }

    /// <summary>
    /// Raised when an interstitial is shown and when it finishes. Code that lets the player opt out
    /// should wait for InterstitialFinished.
    /// </summary>
    public class InterstitialAdEvent : GameEvent
    {
        public enum Type
        {
            InterstitialShown,
            InterstitialFinished
        }

        public Type EventType;
    }
}
