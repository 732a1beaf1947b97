/*
 * Drives the idle-runners panel of the map HUD. It shows a locked or unlocked view based on the
 * idle mode manager, builds one runner control per configured runner, and reacts to idle events
 * through listeners added in Awake and removed in OnDestroy. UpdateUICoroutine is the one refresh
 * path, started from Init, the manager's ready event and a fresh unlock, and it does nothing until
 * the manager is ready. Focus, tracked from MapHUD panel changes, gates the offline-earnings and
 * chest-reset checks and bounds an analytics session whose coin tallies come from coin-collected
 * events. A pending-realm flag set on a location change is consumed when a rewards popup later
 * closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Pantheon.Common.Modules.Idle;

public class IdlePanelController : InteractableUIElement
{
    [SerializeField] private ScrollRect _scrollRect = null;
    [SerializeField] private RectTransform _runnerParent = null;
    [SerializeField] private GameObject _runnerControlPrefab = null;
    [SerializeField] private IdleChestPanelControl _idolChestPanelControl = null;
    [SerializeField] private Text _requireLevelText = null;
    [SerializeField] private Text _teamCoinsPerMinute = null;
    [SerializeField] private GameObject _lockedPanel = null;
    [SerializeField] private GameObject _unlockedPanel = null;
    [SerializeField] private Button _runButton = null;

    [Header("Offline coins earned")]
    [SerializeField] private float _offlineCoinsEarnedDuration = 1f;
    [SerializeField] private CanvasGroup _offlineCoinsEarnedPanel = null;
    [SerializeField] private Localiser _offlineCoinsEarnedText = null;

    /// <summary>
    /// Set in Init, or from the ready event if still unset; most callers check it for null first
    /// because it stays null until one of those runs.
    /// </summary>
    private IdleModeManager _idleModeManager = null;
    /// <summary>
    /// Controls created by AddNewRunnerControl, searched by runner id so a later refresh updates an
    /// existing control instead of creating a second one for the same runner.
    /// </summary>
    private readonly List<IdleRunnerControl> _runnerControls = new List<IdleRunnerControl>();

    // Analytics
    private bool _hasFocus;
    /// <summary>
    /// Set by a location change and cleared only when the new-realm popup is opened after a rewards
    /// popup closes while the panel has focus.
    /// </summary>
    private bool _pendingNewRealmPopup;
    /// <summary>
    /// Per-session coin tallies by source, zeroed when the panel gains focus and reported to
    /// analytics when it loses focus.
    /// </summary>
    private int _coinsPassive;
    private int _coinsManual;
    private int _coinsOffline;

    public Button RunButton { get { return _runButton; } }

    #region Initializer Functions

    public override InteractableUIElement Init()
    {
        // Reset
        _offlineCoinsEarnedPanel.alpha = 0;

        _idleModeManager = GameManager.Instance.IdleModeManager;

        // Kill all runners
        foreach (Transform child in _runnerParent.gameObject.transform)
        {
            Destroy(child.gameObject);
        }

        // If the manager is not ready yet this run ends at once; the ready event starts the
        // refresh again later.
        StartCoroutine(UpdateUICoroutine());

        return base.Init();
    }

    /// <summary>
    /// For an unlocked mode it ensures one IdleTickManager exists, syncs the run button, then
    /// rebuilds the chest and runner controls; for a locked mode it only shows the unlock level. A
    /// null or not-ready manager leaves the panels untouched.
    /// </summary>
    private IEnumerator UpdateUICoroutine()
    {
        if (_idleModeManager != null
            && _idleModeManager.Ready)
        {
            _lockedPanel.SetActive(!_idleModeManager.IsUnlocked);
            _unlockedPanel.SetActive(_idleModeManager.IsUnlocked);

            // Wait one frame so the layout group auto positions correctly
            yield return new WaitForEndOfFrame();

            if (_idleModeManager.IsUnlocked)
            {
                // Reused when already present, so repeated refreshes add at most one tick manager
                // to this object.
                IdleTickManager idleTickManager = GetComponent<IdleTickManager>();
                if (idleTickManager == null)
                {
                    // Must add this in such a way that it inits
                    idleTickManager = gameObject.AddComponent<IdleTickManager>();
                    // Set enabled to false to init while running means it init in the awake instead so they are never stopped and restarted
                    idleTickManager.enabled = false;
                }

                // The run button is visible only while the chest needs a reset; pressing it resets
                // chest and runners.
                _runButton.gameObject.SetActive(_idleModeManager.IdleChest.NeedsReset);

                InitIdolChestControl();
                PopulateRunners();

                UpdateTeamCoinsPerMinute();
            }
            else
            {
                _requireLevelText.text = _idleModeManager.LevelRequiredToUnlock.ToString();
            }
        }
    }

    /// <summary>
    /// Runs on focus gain and on every chest update; the conditions keep it from firing during a
    /// fresh unlock, a pending chest reset, the idle tutorial or while an earnings popup is already
    /// open, and from running with no coins to claim.
    /// </summary>
    private void CheckOfflineEarnings()
    {
        // Check for focus
        if (_hasFocus
            && _idleModeManager != null
            && _idleModeManager.IsUnlocked
            && !_idleModeManager.JustUnlocked
            && !_idleModeManager.IdleChest.NeedsReset
            && !GameManager.Instance.TutorialManager.IsIdleTutorialShowing()
            && _idleModeManager.IdleChest.OfflineCoinsCollected > 0
            && !UIManager.Instance.IsPopupActive<IdleOfflineEarningsController>())
        {
            // If it has been over 30 minutes show the dialog otherwise hand out coins
            float minutes = (float)(DateTime.UtcNow - PlayerPersistenceManager.Instance.GetIdleScreenLastCheckIn()).TotalSeconds;
            // The elapsed value is in seconds, so 1800 is thirty minutes: 2000 seconds since the
            // last check-in opens the earnings popup, 600 seconds plays the in-panel animation.
            // Both branches claim the coins first and pass the claimed count on.
            if (minutes >= 1800f)
            {
                int offlineCoins = GameManager.Instance.IdleModeManager.IdleChest.ClaimOfflineCoins();
                UIManager.Instance.OpenPopup<IdleOfflineEarningsController>().Init(offlineCoins);
            }
            else
            {
                int offlineCoins = GameManager.Instance.IdleModeManager.IdleChest.ClaimOfflineCoins();
                StartCoroutine(ShowOfflineEarnings(offlineCoins));
            }
        }
    }

    /// <summary>
    /// The fade-in and the hold start together, so with the default duration of 1 the panel is
    /// fully visible for about 0.75 seconds (1 minus the 0.25 fade) before fading out.
    /// </summary>
    private IEnumerator ShowOfflineEarnings(int coinCount)
    {
        WaitForSeconds wfs = new WaitForSeconds(_offlineCoinsEarnedDuration);

        // Send an event to have the number of coins spawn
        Events.Instance.Raise(new IdleCoin.SpawnOfflineCoinsEvent { Count = coinCount });

        // Set the content and fade the panel in
        _offlineCoinsEarnedText.UpdateText("OfflineCoinsEarned", coinCount);
        FadeCanvasGroup(_offlineCoinsEarnedPanel, 0f, 1f, 0.25f);

        yield return wfs;

        // Fade the panel out
        FadeCanvasGroup(_offlineCoinsEarnedPanel, 1f, 0f, 0.25f);
    }

    /// <summary>
    /// Alpha is set to startFade first so the tween begins from a known value; speed is passed as
    /// the tween's time in seconds, not as a rate.
    /// </summary>
    private void FadeCanvasGroup(CanvasGroup canvas, float startFade, float endFade, float speed)
    {
        canvas.alpha = startFade;

        LeanTween.value(canvas.gameObject, startFade, endFade, speed).setOnUpdate((v) =>
        {
            canvas.alpha = v;
        });
    }

    /// <summary>
    /// Requires focus, a pending chest reset and that the reset popup has not been seen; the popup
    /// opens only in the check-in callback, after the manager has checked in.
    /// </summary>
    private void CheckChestReset()
    {
        // Check for focus
        if (_hasFocus
            && _idleModeManager != null
            && _idleModeManager.IsUnlocked
            && !_idleModeManager.JustUnlocked
            && _idleModeManager.IdleChest.NeedsReset
            && !PlayerPersistenceManager.Instance.HasSeenIdleDemonMonkeyPopup())
        {
            _idleModeManager.CheckIn(true, () =>
            {
                UIManager.Instance.OpenPopup<IdleDemonMonkeyController>().Init();
            });
        }
    }

    private void UpdateTeamCoinsPerMinute()
    {
        if (_idleModeManager != null && _idleModeManager.Ready)
        {
            _teamCoinsPerMinute.text = _idleModeManager.TeamCoinsPerMinute.ToString();
        }
    }

    /// <summary>
    /// Skipped when either the chest or the panel control is missing.
    /// </summary>
    private void InitIdolChestControl()
    {
        IdleChest chest = _idleModeManager.IdleChest;
        if (chest != null
            && _idolChestPanelControl != null)
        {
            _idolChestPanelControl.Init(chest.ChestVisualsId, chest.LocationId, chest.CoinsCollected, chest.CoinsRequired);
        }
    }

    /// <summary>
    /// Goes through every configured runner in config order, reusing the control for that id or
    /// creating one, and initialises it with the found runner or, when GetRunnerById returns null,
    /// with config data. The first found runner is selected by event; if none is found, nothing is
    /// selected.
    /// </summary>
    private void PopulateRunners()
    {
        IdleRunner firstRunner = null;
        List<IdleRunnerConfigDto> data = _idleModeManager.GetAllRunnerData();
        for (int i = 0; i < data.Count; i++)
        {
            string runnerId = data[i].Key;
            IdleRunner runner = _idleModeManager.GetRunnerById(data[i].Key);

            IdleRunnerControl control = GetControlForRunner(runnerId);
            if (control == null)
            {
                // Can be null when the prefab lacks an IdleRunnerControl; UpdateRunnerControl then
                // does nothing.
                control = AddNewRunnerControl();
            }
            UpdateRunnerControl(control, runnerId, runner);

            // Save the first runner to select it later
            if (runner != null && firstRunner == null)
            {
                firstRunner = runner;
            }
        }

        if (firstRunner != null)
        {
            Events.Instance.Raise(new IdleRunnerControl.SelectEvent { RunnerId = firstRunner.ID });
        }
    }

    /// <summary>
    /// Linear search by runner id; returns null when no control matches.
    /// </summary>
    public IdleRunnerControl GetControlForRunner(string runnerId)
    {
        if (_runnerControls != null)
        {
            return _runnerControls.Find(other => other.RunnerId == runnerId);
        }
        return null;
    }

    #endregion

    #region Object Management Functions

    /// <summary>
    /// Resets local position, scale and rotation after parenting so the layout group, not the
    /// prefab's stored transform, decides placement. Only an instance carrying an IdleRunnerControl
    /// is tracked and returned; otherwise null is returned and the instance stays in the hierarchy
    /// untracked.
    /// </summary>
    private IdleRunnerControl AddNewRunnerControl()
    {
        GameObject runnerGameObject = (GameObject)Instantiate(_runnerControlPrefab);

        if (runnerGameObject != null)
        {
            RectTransform trans = runnerGameObject.GetComponent<RectTransform>();
            if (trans != null)
            {
                trans.SetParent(_runnerParent);
                trans.localPosition = Vector3.zero;
                trans.localScale = Vector3.one;
                trans.localRotation = Quaternion.identity;
            }

            IdleRunnerControl runnerControl = runnerGameObject.GetComponent<IdleRunnerControl>();
            if (runnerControl != null)
            {
                _runnerControls.Add(runnerControl);
                return runnerControl;
            }
        }

        return null;
    }

    public void UpdateRunnerControl(IdleRunnerControl control, string runnerId, IdleRunner runner)
    {
        if (control != null)
        {
            // A null runner means GetRunnerById found nothing, so the control is initialised from
            // config data looked up by id instead.
            bool needsIntro = (runner == null);

            if (!needsIntro)
            {
                control.Init(runner, null);
            }
            else
            {
                IdleRunnerConfigDto data = _idleModeManager.GetRunnerDataById(runnerId);
                control.Init(null, data);
            }
        }
    }

    #endregion

    #region Other Functions

    /// <summary>
    /// Toggles only the scroll rect.
    /// </summary>
    public void Lock(bool locked)
    {
        _scrollRect.enabled = !locked;
    }

    #endregion

    #region Event Functions

    /// <summary>
    /// An already assigned manager is kept and the event's manager is taken only when none is set;
    /// the refresh then reruns now that the manager is ready.
    /// </summary>
    private void HandleIdleModeManagerReadyEvent(IdleModeManager.ReadyEvent e)
    {
        if (_idleModeManager == null)
        {
            _idleModeManager = e.Manager;
        }
        
        StartCoroutine(UpdateUICoroutine());
    }

    private void HandleIdleIdolChestRewardCollectedEvent(IdleChest.RewardCollectedEvent e)
    {
        UIManager.Instance.OpenPopup<RewardsController>().Init(e.Rewards, e.ChestVisuals, false);
    }

    private void HandleIdleChestUpdateEvent(IdleChest.UpdateEvent e)
    {
        CheckOfflineEarnings();
    }

    /// <summary>
    /// Syncs the run button with the chest's reset state before possibly opening the reset popup.
    /// </summary>
    private void HandleIdleChestResetPendingEvent(IdleChest.ResetEvent e)
    {
        if (_idleModeManager != null)
        {
            _runButton.gameObject.SetActive(_idleModeManager.IdleChest.NeedsReset);
        }

        CheckChestReset();
    }

    private void HandleIdleRunnerLevelUpEvent(IdleRunner.LevelUpEvent e)
    {
        UpdateTeamCoinsPerMinute();
    }

    /// <summary>
    /// Unlock events that are not fresh unlocks are ignored; a fresh one refetches the manager and
    /// rebuilds the unlocked view.
    /// </summary>
    private void HandleIdleModeManagerUnlockedEvent(IdleModeManager.UnlockedEvent e)
    {
        if (e.JustUnlocked)
        {
            _idleModeManager = GameManager.Instance.IdleModeManager;
            StartCoroutine(UpdateUICoroutine());
        }
    }

    /// <summary>
    /// Edge-detects focus. Switching from another panel to IdleRunners gives first false and
    /// _hasFocus true, which zeroes the tallies, runs the reset, offline and rate checks and starts
    /// a session; switching away gives first true and _hasFocus false, which reports the session. A
    /// change between two other panels triggers neither.
    /// </summary>
    private void HandleMapHudPanelChangedEvent(MapHUD.PanelChangedEvent e)
    {
        bool first = _hasFocus;
        _hasFocus = (e.PanelIndex == (int)MapHUD.Panel.IdleRunners);

        if (_hasFocus && !first)
        {
            _coinsManual = 0;
            _coinsPassive = 0;
            _coinsOffline = 0;

            CheckChestReset();
            CheckOfflineEarnings();
            UpdateTeamCoinsPerMinute();
            AnalyticsManager.TrackIdleStart();
        }

        if (first && !_hasFocus)
        {
            AnalyticsManager.TrackIdleSessionComplete(_coinsPassive, _coinsManual, _coinsOffline);
        }
    }

    /// <summary>
    /// Coins of any other type are not counted.
    /// </summary>
    private void HandleIdleCoinCollectedEvent(IdleCoin.CollectedEvent e)
    {
        if (e.Type == IdleCoin.CoinType.LaneSpawned)
        {
            _coinsPassive += e.Count;
        }
        else if (e.Type == IdleCoin.CoinType.PlayerSpawned)
        {
            _coinsManual += e.Count;
        }
        else if (e.Type == IdleCoin.CoinType.Offline)
        {
            _coinsOffline += e.Count;
        }
    }

    private void HandleRunButtonPressed()
    {
        if (_idleModeManager != null)
        {
            _idleModeManager.ResetChestAndRunners();
        }
    }

    /// <summary>
    /// If the panel lacks focus when a rewards popup closes, the flag stays set and the new-realm
    /// popup waits for a later close.
    /// </summary>
    private void HandleRewardsControllerClosedEvent(RewardsController.ClosedEvent e)
    {
        if (_hasFocus && _idleModeManager != null && _pendingNewRealmPopup)
        {
            _pendingNewRealmPopup = false;
            UIManager.Instance.OpenPopup<IdleNewRealmController>().Init();
        }
    }

    private void HandleLocationChangedEvent(IdleChest.LocationChangedEvent e)
    {
        _pendingNewRealmPopup = true;
    }

    #endregion

    #region Monobehaviour Functions

    /// <summary>
    /// Starts in the locked view until the first refresh decides; every listener added here is
    /// removed again in OnDestroy.
    /// </summary>
    private void Awake()
    {
        _lockedPanel.SetActive(true);
        _unlockedPanel.SetActive(false);

        _runButton.onClick.AddListener(HandleRunButtonPressed);
        Events.Instance.AddListener<IdleModeManager.ReadyEvent>(HandleIdleModeManagerReadyEvent);
        Events.Instance.AddListener<IdleModeManager.UnlockedEvent>(HandleIdleModeManagerUnlockedEvent);
        Events.Instance.AddListener<IdleChest.RewardCollectedEvent>(HandleIdleIdolChestRewardCollectedEvent);
        Events.Instance.AddListener<IdleChest.UpdateEvent>(HandleIdleChestUpdateEvent);
        Events.Instance.AddListener<IdleChest.ResetEvent>(HandleIdleChestResetPendingEvent);
        Events.Instance.AddListener<IdleRunner.LevelUpEvent>(HandleIdleRunnerLevelUpEvent);
        Events.Instance.AddListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedEvent);
        Events.Instance.AddListener<RewardsController.ClosedEvent>(HandleRewardsControllerClosedEvent);
        Events.Instance.AddListener<IdleCoin.CollectedEvent>(HandleIdleCoinCollectedEvent);
        Events.Instance.AddListener<IdleChest.LocationChangedEvent>(HandleLocationChangedEvent);
    }

    public override void OnDestroy()
    {
        _runButton.onClick.RemoveListener(HandleRunButtonPressed);
        Events.Instance.RemoveListener<IdleModeManager.ReadyEvent>(HandleIdleModeManagerReadyEvent);
        Events.Instance.RemoveListener<IdleModeManager.UnlockedEvent>(HandleIdleModeManagerUnlockedEvent);
        Events.Instance.RemoveListener<IdleChest.RewardCollectedEvent>(HandleIdleIdolChestRewardCollectedEvent);
        Events.Instance.RemoveListener<IdleChest.UpdateEvent>(HandleIdleChestUpdateEvent);
        Events.Instance.RemoveListener<IdleChest.ResetEvent>(HandleIdleChestResetPendingEvent);
        Events.Instance.RemoveListener<IdleRunner.LevelUpEvent>(HandleIdleRunnerLevelUpEvent);
        Events.Instance.RemoveListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedEvent);
        Events.Instance.RemoveListener<RewardsController.ClosedEvent>(HandleRewardsControllerClosedEvent);
        Events.Instance.RemoveListener<IdleCoin.CollectedEvent>(HandleIdleCoinCollectedEvent);
        Events.Instance.RemoveListener<IdleChest.LocationChangedEvent>(HandleLocationChangedEvent);

        base.OnDestroy();
    }

    #endregion
}
