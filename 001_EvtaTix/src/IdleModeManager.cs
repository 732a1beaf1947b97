using Pantheon.Common.Modules.Idle;
using EvtaTix.Constants;
using EvtaTix.TransactionServer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Owns the idle mode state: the runner list, the chest model and the last server status. It
/// rebuilds them once both the config data and the user status are present, and merges each later
/// server response into them.
/// </summary>
public class IdleModeManager
{
    public const string RUNNER_TOKEN_PREFIX = "RunnerTokens.";
    public const int OFFLINE_EARNINGS_TIMEOUT = 1800;

    private readonly List<IdleRunner> _runners = new List<IdleRunner>();
    private IdleChest _idleChest;
    private IdleModeDataManager _dataManager;
    private IdleUserStatusResponse _userData;
    private const float CHECK_IN_FREQUENCY_IN_SECONDS = 10f;
    private const int TAPPED_COINS_THRESHOLD = 50;
    private DateTime _lastCheckIn = DateTime.MinValue;
    private int _coinMaxTapCount;
    private bool _focused;
    private bool _waitingClaimCoinsTappedRequest;
    private bool _waitingCollectChestRequest;

    /// <summary>
    /// Gets the level required to unlock at least one runner.
    /// </summary>
    /// <value>The level required to unlock at least one runner.</value>
    public int LevelRequiredToUnlock
    {
        get
        {
            if (_dataManager.DataReady)
            {
                // Returns the first config entry's requirement, so this relies on the runner
                // config being ordered by unlock level. Before the config data is ready it returns
                // -1.
                return _dataManager.GetRunnerConfig().First().XpLevelRequirement;
            }

            return -1;
        }
    }

    /// <summary>
    /// Gets the amount of coins this team of idle runners will collect per minute.
    /// </summary>
    /// <value>The coins per minute.</value>
    public int TeamCoinsPerMinute
    {
        get
        {
            float coinsPerMinute = 0f;
            foreach (var runner in _runners)
            {
                coinsPerMinute += runner.CoinsPerMinute;
            }
            // Rates are summed as floats and rounded only once, so 2.4 + 2.4 gives 5 rather than
            // 4.
            return Mathf.RoundToInt(coinsPerMinute);
        }
    }

    /// <summary>
    /// Gets the number of runners unlocked or levelled up.
    /// </summary>
    /// <value>The number of runners unlocked or levelled up.</value>
    public int UnlockedOrLevelledUpRunnerCount
    {
        get
        {
            int runnerCount = 0;
            foreach (var runner in _runners)
            {
                if (runner.HasLevelledUp || runner.HasJustBeenUnlocked)
                {
                    runnerCount++;
                }
            }
            return runnerCount;
        }
    }

    /// <summary>
    /// Gets a value indicating whether or not this instance can spawn tapped coins.
    /// </summary>
    /// <value><c>true</c> if this instance can spawn tapped coins; otherwise, <c>false</c>.</value>
    public bool CanSpawnTappedCoins
    {
        get
        {
            // The server's tapped count only applies while its timeout window is open. Once the
            // window has passed, the count is treated as 0.
            int tappedCoins = TimeUntilTappedCoinsTimeout <= 0f ? 0 : _userData.TappedCoins;
            // Server-confirmed taps plus taps still held locally must stay under the cap. For
            // example, with a cap of 20, 15 on the server and 4 pending gives 19, so more coins
            // can spawn.
            return (tappedCoins + IdleChest.PendingTappedCoins) < _coinMaxTapCount;
        }
    }

    /// <summary>
    /// Gets the time in seconds until tapped coins timeout.
    /// </summary>
    /// <value>The time until tapped coins timeout.</value>
    public float TimeUntilTappedCoinsTimeout
    {
        // Clamped so that a timeout in the past reads as 0 instead of a negative number.
        get { return Mathf.Max((float)(_userData.TappedCoinTimeout - DateTime.UtcNow).TotalSeconds, 0f); }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is ready.
    /// </summary>
    /// <value><c>true</c> if this instance is ready; otherwise, <c>false</c>.</value>
    public bool Ready { get; private set; }

    /// <summary>
    /// Gets a value indicating whether this instance just unlocked.
    /// </summary>
    /// <value><c>true</c> if this instance just unlocked; otherwise, <c>false</c>.</value>
    public bool JustUnlocked { get; private set; }

    /// <summary>
    /// Gets a value indicating whether this instance is unlocked.
    /// </summary>
    /// <value><c>true</c> if this instance is unlocked; otherwise, <c>false</c>.</value>
    public bool IsUnlocked { get { return Runners.Count > 0; } }

    /// <summary>
    /// Gets the runners for idle mode.
    /// </summary>
    /// <value>The idle runners</value>
    public List<IdleRunner> Runners { get { return _runners; } }

    /// <summary>
    /// Gets the idle mode chest.
    /// </summary>
    /// <value>The idle chest</value>
    public IdleChest IdleChest { get { return _idleChest; } }

    /// <summary>
    /// Gets a value indicating whether or not the idle mode panel is focused.
    /// </summary>
    /// <value><c>true</c> if focused; otherwise, <c>false</c>.</value>
    public bool Focused { get { return _focused; } }

    /// <summary>
    /// Gets the persistent data path.
    /// </summary>
    /// <value>The persistent data path.</value>
    private static string PersistentDataPath
    {
        get
        {
            return Path.Combine(Application.persistentDataPath, "idlemodedata.json");
        }
    }

    /// <summary>
    /// Gets the amount of time since the last check-in request in seconds.
    /// </summary>
    /// <value>The time since the last check in.</value>
    private float TimeSinceLastCheckIn
    {
        // _lastCheckIn starts at DateTime.MinValue, so the first throttled check-in always passes
        // the threshold.
        get { return Mathf.Max((float)(DateTime.UtcNow - _lastCheckIn).TotalSeconds, 0f); }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="IdleModeManager"/> class.
    /// </summary>
    public IdleModeManager()
    {
        Ready = false;
        _dataManager = new IdleModeDataManager();
        // Listeners are registered before Init. If config data or player data arrive later, their
        // handlers run Init again.
        Events.Instance.AddListener<IdleCoin.CollectedEvent>(HandleIdleCoinCollectedEvent);
        Events.Instance.AddListener<IdleModeDataManager.DataLoadedEvent>(HandleIdleDataLoadedEvent);
        Events.Instance.AddListener<PlayerInitializedEvent>(HandlePlayerInitializeEvent);
        Events.Instance.AddListener<AppEvent>(HandleAppEvent);
        Events.Instance.AddListener<PlayerInventoryUpdatedEvent>(HandlePlayerInventoryUpdatedEvent);
        Events.Instance.AddListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedEvent);

        Init();
    }

    ~IdleModeManager()
    {
        Events.Instance.RemoveListener<IdleCoin.CollectedEvent>(HandleIdleCoinCollectedEvent);
        Events.Instance.RemoveListener<IdleModeDataManager.DataLoadedEvent>(HandleIdleDataLoadedEvent);
        Events.Instance.RemoveListener<PlayerInitializedEvent>(HandlePlayerInitializeEvent);
        Events.Instance.RemoveListener<AppEvent>(HandleAppEvent);
        Events.Instance.RemoveListener<PlayerInventoryUpdatedEvent>(HandlePlayerInventoryUpdatedEvent);
        Events.Instance.RemoveListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedEvent);
    }

    /// <summary>
    /// Init the instance.
    /// </summary>
    /// <param name="forceReset">If set to <c>true</c> force reset.</param>
    private void Init(bool forceReset = false)
    {
        // Clearing the runners lets Init rebuild them from fresh user data without adding
        // duplicates.
        if (forceReset)
        {
            Ready = false;
            _runners.Clear();
        }

        // Init only builds once both the config and the user status exist, so whichever arrives
        // last does the work. Ready makes any later call a no-op unless forceReset is set.
        if (!Ready && _dataManager != null && _dataManager.DataReady && _userData != null)
        {
            _coinMaxTapCount = SingletonGameObject<GameManager>.Instance.GameVariables.IdleCoinTapCount;

            // start runners?
            if (_userData.Runners != null && _userData.Runners.Count() > 0)
            {
                // populate runner models
                foreach (var userRunner in _userData.Runners)
                {
                    // A user runner with no matching config entry is skipped.
                    var runner = _dataManager.GetRunnerConfigById(userRunner.RunnerKey);
                    if (runner != null)
                    {
                        _runners.Add(CreateRunner(runner, userRunner));
                    }
                }

                // sort runners in order of level requirement
                _runners.Sort(delegate(IdleRunner lhs, IdleRunner rhs)
                {
                    return lhs.XpLevelRequirement.CompareTo(rhs.XpLevelRequirement);
                });
            }

            // start chest
            _idleChest = new IdleChest(_dataManager.GetIdleChestConfig(), _userData.LastChest, _userData.CoinCount, SingletonGameObject<PlayerPersistenceManager>.Instance.GetIdleCoinCount(), _userData.DemonMonkeyTime);

            // check to see if we just unlocked it
            JustUnlocked = !SingletonGameObject<PlayerPersistenceManager>.Instance.HasUnlockedIdleMode() && IsUnlocked;

            Ready = true;
            // Raised after every full build, including the forced rebuild in LoadLatestData.
            Events.Instance.Raise(new ReadyEvent(this));
        }
    }

    /// <summary>
    /// Creates the runner model.
    /// </summary>
    /// <returns>The runner</returns>
    /// <param name="runnerData">Runner data from config</param>
    /// <param name="userRunnerData">User runner data</param>
    private IdleRunner CreateRunner(IdleRunnerConfigDto runnerData, IdleUserRunner userRunnerData)
    {
        return new IdleRunner(runnerData, userRunnerData);
    }

    /// <summary>
    /// Handles the data loaded completeeded event.
    /// </summary>
    /// <param name="e">E.</param>
    private void HandleIdleDataLoadedEvent(IdleModeDataManager.DataLoadedEvent e)
    {
        // A manager created in the constructor is kept, and the one in the event is used only when
        // none exists.
        if (_dataManager == null)
        {
            _dataManager = e.Manager;
        }

        Init();
    }

    /// <summary>
    /// Handles the player initialization event.
    /// </summary>
    /// <param name="e">E.</param>
    private void HandlePlayerInitializeEvent(PlayerInitializedEvent e)
    {
        Init();
    }

    private void HandlePlayerInventoryUpdatedEvent(PlayerInventoryUpdatedEvent e)
    {
        // Not forced, so inventory updates are still throttled to one check-in every
        // CHECK_IN_FREQUENCY_IN_SECONDS.
        CheckIn(false);
    }

    /// <summary>
    /// Handles the map H panel changed event.
    /// </summary>
    /// <param name="e">E.</param>
    private void HandleMapHudPanelChangedEvent(MapHUD.PanelChangedEvent e)
    {
        bool wasFocused = _focused;
        // Panel index 1 is the idle panel. Entering it checks in with the server, and leaving it
        // saves state.
        _focused = e.PanelIndex == 1;
        if (_focused && !wasFocused)
        {
            CheckIn();
        }

        if (!_focused && wasFocused)
        {
            SaveState();
        }
    }

    /// <summary>
    /// Handles the app event.
    /// </summary>
    /// <remarks>Ensures the last check in time is saved when the app quits</remarks>
    /// <param name="e">E.</param>
    private void HandleAppEvent(AppEvent e)
    {
        // State is saved on terminate or close. On open, a throttled check-in fetches status for
        // the time spent away.
        if (e.EventType == AppEvent.Type.Terminated ||
            e.EventType == AppEvent.Type.Close)
        {
            SaveState();
        }
        else if (e.EventType == AppEvent.Type.Open)
        {
            CheckIn();
        }
    }

    /// <summary>
    /// Handles a idle coin collected event.
    /// </summary>
    /// <param name="e">E.</param>
    private void HandleIdleCoinCollectedEvent(IdleCoin.CollectedEvent e)
    {
        // Only player-spawned coins count toward the tap claim; other coin types are ignored here.
        if (e.Type == IdleCoin.CoinType.PlayerSpawned)
        {
            CollectTappedCoins();
        }
    }

    /// <summary>
    /// Saves the idle mode state.
    /// </summary>
    /// <remarks>Ensures the last check in time and collected chest coins are saved.</remarks>
    private void SaveState()
    {
        // Skipped until Init has built the chest, because there is nothing to persist yet.
        if (Ready && IdleChest != null)
        {
            // save last check in time
            if (SingletonGameObject<PlayerPersistenceManager>.Exists)
            {
                // The check-in time and the chest coin count are stored locally so they survive a
                // restart.
                SingletonGameObject<PlayerPersistenceManager>.Instance.SetIdleScreenLastCheckIn(DateTime.UtcNow);
                SingletonGameObject<PlayerPersistenceManager>.Instance.SetIdleCoinCount(IdleChest.CoinsCollected);
            }

            // flush tapped coins
            if (IdleChest.PendingTappedCoins > 0)
            {
                // ClaimTappedCoins supplies the amount and clears the local pending count. No
                // callback is passed, so the response is not merged.
                RequestManager.Idle.ClaimCoinsTapped(IdleChest.ClaimTappedCoins(), null);
            }
        }
    }

    /// <summary>
    /// Coin tapped by the player.
    /// </summary>
    /// <remarks>Tapping coins helps core progression by giving the collecting player a few additional coins</remarks>
    private void CollectTappedCoins(Action onCompleted = null)
    {
        // Taps build up locally and are claimed in one request once server plus pending reaches
        // the cap. For example, with a cap of 20, 12 on the server and 8 pending triggers the
        // claim. Smaller amounts are sent by CheckIn, SaveState or CollectChestRewards.
        int tappedCoins = TimeUntilTappedCoinsTimeout <= 0 ? 0 : _userData.TappedCoins;
        if (!_waitingClaimCoinsTappedRequest && IdleChest.PendingTappedCoins > 0 && (tappedCoins + IdleChest.PendingTappedCoins) >= _coinMaxTapCount)
        {
            // Blocks a second claim from being sent while this one is still waiting for the
            // server.
            _waitingClaimCoinsTappedRequest = true;
            RequestManager.Idle.ClaimCoinsTapped(IdleChest.PendingTappedCoins, delegate(IdleUserStatusResponse data)
                {
                    _waitingClaimCoinsTappedRequest = false;

                    // The local pending count is cleared only after the server has answered.
                    IdleChest.ClaimTappedCoins();
                    Update(data);

                    if (onCompleted != null)
                    {
                        onCompleted();
                    }
                });
        }
    }

    /// <summary>
    /// Merges a server status into the existing models. Runners the player owns but this list lacks
    /// are appended, after the initial sort.
    /// </summary>
    private void Update(IdleUserStatusResponse data)
    {
        if (data != null)
        {
            _userData = data;
            if (_userData.Runners != null)
            {
                // iterate through user data and update stored runners
                foreach (var userRunner in _userData.Runners)
                {
                    IdleRunner runner = GetRunnerById(userRunner.RunnerKey);
                    if (runner != null)
                    {
                        // update the state of the runner
                        runner.Update(userRunner);
                    }
                    else
                    {

                        // add the runner to the pool
                        _runners.Add(CreateRunner(GetRunnerDataById(userRunner.RunnerKey), userRunner));
                    }
                }
            }

            // Requires Init to have created the chest first.
            _idleChest.Update(_userData.LastChest, _userData.CoinCount, _userData.DemonMonkeyTime);

            // check to see if we just unlocked it
            JustUnlocked = !SingletonGameObject<PlayerPersistenceManager>.Instance.HasUnlockedIdleMode() && IsUnlocked;
            // UnlockedEvent is raised on every update until the unlocked flag is persisted.
            if (JustUnlocked)
            {
                Events.Instance.Raise(new UnlockedEvent { JustUnlocked = JustUnlocked });
            }
        }
    }

    /// <summary>
    /// Load latest data.
    /// </summary>
    public void LoadLatestData()
    {
        // Reloads the config, then fetches user status and forces a full rebuild through
        // Init(true).
        if (_dataManager != null)
        {
            _dataManager.LoadLatestData();
        }

        // refresh user status
        RequestManager.Idle.GetUserStatus(delegate(IdleUserStatusResponse data)
        {
            _userData = data;
            Init(true);
        });
    }

    /// <summary>
    /// Check in with the server for latest idle mode status data.
    /// </summary>
    /// <param name="force">If set to <c>true</c>force check in even if check in was recently</param>
    public void CheckIn(bool force = false, Action onCompleted = null)
    {
        if (Ready)
        {
            // Without force, calls within CHECK_IN_FREQUENCY_IN_SECONDS of the last response are
            // dropped.
            if (force || TimeSinceLastCheckIn >= CHECK_IN_FREQUENCY_IN_SECONDS)
            {
                // flush tapped coins
                if (IdleChest.PendingTappedCoins > 0)
                {
                    // When taps are pending, the claim response already carries the full status,
                    // so it replaces the plain check-in.
                    RequestManager.Idle.ClaimCoinsTapped(IdleChest.ClaimTappedCoins(), delegate(IdleUserStatusResponse data)
                    {
                        // The throttle clock starts when the response arrives, not when the
                        // request is sent.
                        _lastCheckIn = DateTime.UtcNow;
                        Update(data);

                        if (onCompleted != null)
                        {
                            onCompleted();
                        }
                    });
                }
                else
                {
                    RequestManager.Idle.CheckIn(delegate(IdleUserStatusResponse data)
                    {
                        _lastCheckIn = DateTime.UtcNow;
                        Update(data);

                        if (onCompleted != null)
                        {
                            onCompleted();
                        }
                    });
                }
            }
        }
        else
        {
            Debug.LogWarning("CheckIn(): Idle mode is not ready");
        }
    }

    /// <summary>
    /// Gets the data for all the runners.
    /// </summary>
    /// <returns>The all runner data.</returns>
    public List<IdleRunnerConfigDto> GetAllRunnerData()
    {
        return _dataManager.GetRunnerConfig();
    }

    /// <summary>
    /// Gets a live runner from ID.
    /// </summary>
    /// <returns>The runner by ID</returns>
    /// <param name="runnerId">Runner ID</param>
    /// <remarks>Be sure to hold onto the return value as it's not an atomic retrieval.
    /// A null return value just means the player does not own this Idle Runner as user data.
    /// </remarks>
    public IdleRunner GetRunnerById(string runnerId)
    {
        // Returns null when the player does not own that runner.
        return _runners.Find(delegate (IdleRunner other)
        {
            return other.ID == runnerId;
        });
    }

    public IdleRunner GetRunnerByTokenId(string tokenId, Action<IdleRunner> onCompleted = null)
    {
        return _runners.Find(delegate (IdleRunner other)
        {
            return other.TokenID == tokenId;
        });
    }

    /// <summary>
    /// Gets the configuration data for a runner by ID.
    /// </summary>
    /// <returns>The runner by ID</returns>
    /// <param name="runnerId">Runner ID</param>
    public IdleRunnerConfigDto GetRunnerDataById(string runnerId)
    {
        return _dataManager.GetRunnerConfigById(runnerId);
    }

    /// <summary>
    /// Gets the index of the runner data by ID.
    /// </summary>
    /// <returns>The runner index by ID</returns>
    /// <param name="id">Runner ID</param>
    /// <remarks>Useful for determining which sprite to display</remarks>
    public int GetRunnerIndexById(string id)
    {
        return _dataManager.GetRunnerIndexById(id);
    }

    public void CollectChestRewards()
    {
        // The flag blocks a second collect while one is in flight.
        if (!_waitingCollectChestRequest && _idleChest != null && _idleChest.HasPendingRewards)
        {
            Action<IdleStatusAndTransactionResponse> callback = delegate(IdleStatusAndTransactionResponse data)
            {
                // Chest ids are captured before Update, because Update moves the chest on to the
                // next one in the chain.
                string chestId = _idleChest.ChestId;
                string chestVisuals = _idleChest.ChestVisualsId;
                string locationId = _idleChest.LocationId;

                AnalyticsManager.TrackIdleOpenChest(chestId, AnalyticsManager.TrackIdleTransaction("idle_chest", chestId, data));
                Update(data.IdleStatus);

                Events.Instance.Raise(new IdleChest.RewardCollectedEvent
                {
                    ChestId = chestId,
                    ChestVisuals = chestVisuals,
                    Rewards = data.Transaction.Adjustments.Adjustments
                });

                // Comparing the captured location with the updated one detects a move to a new
                // location.
                if (_idleChest.LocationId != locationId)
                {
                    Events.Instance.Raise(new IdleChest.LocationChangedEvent());
                }

                _waitingCollectChestRequest = false;
            };

            // flush tapped coins first
            if (IdleChest.PendingTappedCoins > 0)
            {
                // Tapped coins are flushed first, so the server counts them before the chest is
                // collected.
                _waitingCollectChestRequest = true;
                RequestManager.Idle.ClaimCoinsTapped(IdleChest.ClaimTappedCoins(), delegate(IdleUserStatusResponse data)
                {
                    RequestManager.Idle.CollectChest(callback);
                });
            }
            else
            {
                _waitingCollectChestRequest = true;
                RequestManager.Idle.CollectChest(callback);
            }
        }
    }

    /// <summary>
    /// Resets the chest and runners.
    /// </summary>
    /// <remarks>Use after the player collects rewards from a chest.</remarks>
    public void ResetChestAndRunners()
    {
        // Only runs when the chest reports that it needs a reset.
        if (_idleChest.NeedsReset)
        {
            RequestManager.Idle.ResetChest(delegate(IdleUserStatusResponse data)
            {
                // The unlock flag is persisted before Update, so JustUnlocked becomes false and
                // UnlockedEvent stops firing.
                SingletonGameObject<PlayerPersistenceManager>.Instance.SetHasUnlockedIdleMode(IsUnlocked);
                Update(data);
            });
        }
    }

    public List<IdleChestConfigDto> GetAllChestsInLocation(string locationId)
    {
        return IdleModeDataHelper.GetAllChestsInLocation(_dataManager.GetIdleChestConfig(), locationId);
    }

    /// <summary>
    /// Returns the whole seconds until the chest fills, or -1 when not ready or no coins accrue.
    /// </summary>
    public int CalculateSecondsUntilChestIsReady()
    {
        if (Ready && _idleChest != null && _runners != null)
        {
            // get the total coins per minute
            float coinsPerMinute = 0;
            foreach (var runner in _runners)
            {
                coinsPerMinute += runner.CoinsPerMinute;
            }

            if (coinsPerMinute <= 0f)
            {
                return -1;
            }

            // convert to per second
            coinsPerMinute /= Constants.SecondsInAMinute;

            // figure out how long it will take to collect to chest coins required
            return Mathf.RoundToInt((_idleChest.CoinsRequired - _idleChest.CoinsCollected) / coinsPerMinute);
        }
        else
        {
            Debug.LogWarning("CalculateSecondsUntilChestIsReady() called when idle mode is not ready");
        }
        return -1;
    }

    /// <summary>
    /// Claims the next runner level.
    /// </summary>
    /// <param name="runnerId">Runner ID</param>
    public void ClaimNextRunnerLevel(string runnerId)
    {
        IdleRunner runner = GetRunnerById(runnerId);
        if (runner != null && runner.HasLevelledUp)
        {
            RequestManager.Idle.ClaimRunnerLevel(runnerId, delegate(IdleUserStatusResponse data)
            {
                string uniqueId = TransactionResult.GetRandomID();
                // Level + 1 records the level being claimed. The runner object was captured before
                // Update changed it.
                AnalyticsManager.TrackGameTransaction("idle_upgrade", runner.ID, uniqueId, string.Empty, 1, runner.Level + 1);
                AnalyticsManager.TrackIdleUpgradeCharacter(runner, uniqueId);
                Update(data);
            });
        }
    }

    /// <summary>
    /// Calculates the number of coins the player has collected towards idle mode chests.
    /// </summary>
    /// <example>If the player is working on a 2x chest then they have earned all 1x coins required</example>
    public int GetCoinsCollected()
    {
        // Returns a running total: the cost of every chest up to and including LastChest, plus the
        // coins counted toward the current chest. With a base of 100, multipliers of 1 and 2, and
        // the second chest last, the total is 300 + CoinCount.
        if (_userData != null)
        {
            var coins = _userData.CoinCount;
            var baseCost = SingletonGameObject<GameManager>.Instance.GameVariables.IdleBaseChestCost;
            var config = _dataManager.GetIdleChestConfig();
            if (_userData.LastChest != null)
            {
                foreach (var chestData in config)
                {
                    // Each chest's cost is rounded separately, the same way GetChestsCollected
                    // rounds it.
                    coins += Mathf.RoundToInt((float)(baseCost * chestData.CostMultiplier));
                    if (chestData.Key == _userData.LastChest)
                    {
                        break;
                    }
                }
            }

            return coins;
        }

        return 0;
    }

    /// <summary>
    /// Gets the amount of chests the player has collected in idle mode.
    /// </summary>
    /// <returns>The chests collected.</returns>
    public int GetChestsCollected()
    {
        if (_userData != null)
        {
            int chests = 0;
            var config = _dataManager.GetIdleChestConfig();
            if (_userData.LastChest != null)
            {
                var lastChest = config.Find(delegate(IdleChestConfigDto other)
                {
                    return other.Key == _userData.LastChest;
                });

                // The chest count is the position of LastChest plus 1. If the key is not in the
                // config, IndexOf returns -1 and the count is 0.
                var index = config.IndexOf(lastChest);
                chests = index + 1;
            }
            else
            {
                // With no chest collected yet, the first chest counts once enough coins cover its
                // rounded cost.
                var baseCost = SingletonGameObject<GameManager>.Instance.GameVariables.IdleBaseChestCost;
                var cost = Mathf.RoundToInt((float)(baseCost * config[0].CostMultiplier));
                chests = _userData.CoinCount >= cost ? 1 : 0;
            }

            return chests;
        }

        return 0;
    }

    /// <summary>
    /// Gets the random reward data.
    /// </summary>
    /// <returns>The random reward data.</returns>
    public IdleModeDataManager.AllRandomRewardData GetRandomRewardData()
    {
        return _dataManager.GetRandomRewardConfig();
    }

    /// <summary>
    /// Claims the random rewards.
    /// </summary>
    /// <param name="life">Amount of life rewarded</param>
    /// <param name="hardCurrency">Amount of hard currency rewarded</param>
    public void ClaimRandomRewards(int life, int hardCurrency)
    {
        // update hard currency visuals
        if (hardCurrency > 0)
        {
            // Shows the gem total with the reward added before the server confirms the grant.
            int visibleGemsQuantity = SingletonGameObject<GameManager>.Instance.InventoryManager.GetGemsQuantity() + hardCurrency;
            Events.Instance.Raise(new OverrideHardCurrencyVisibleAmount { Override = true, Amount = visibleGemsQuantity });
        }

        RequestManager.Idle.ClaimRandomRewards(life, hardCurrency, delegate(IdleStatusAndTransactionResponse data)
        {
            AnalyticsManager.TrackIdleRandomDrop(AnalyticsManager.TrackIdleTransaction("idle_random_drop", "random_drop", data), life, hardCurrency);
            // The inventory is refreshed only after the server has granted the rewards.
            RequestManager.UpdateInventory(null);
        });
    }

    /// <summary>
    /// Base class for the idle mode ready event
    /// </summary>
    public class ReadyEvent : GameEvent
    {
        public ReadyEvent(IdleModeManager manager)
        {
            Manager = manager;
        }

        /// <summary>
        /// Idle mode manager instance
        /// </summary>
        public IdleModeManager Manager { get; private set; }
    }

    public class UnlockedEvent : GameEvent
    {
        public UnlockedEvent()
        {
        }

        public bool JustUnlocked { get; set; }
    }
}
