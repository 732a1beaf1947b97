/*
 * Shows a badge with the number of idle-mode items needing attention and keeps that number
 * current. The count adds one for a pending chest reward, the number of runners unlocked or
 * levelled up, and one for a chest that needs a reset. It is computed only when the idle mode
 * manager is ready and unlocked. It is recomputed on Start, on each of several idle events, and
 * when the map HUD leaves panel 1. Each recomputation also schedules one coroutine that calls
 * CheckIn on the manager after the nearer of the chest reset and chest ready times, plus a second.
 * That coroutine does not refresh the badge itself.
 */
#region

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#endregion

public class IdleNotificationBadgeControl : MonoBehaviour
{
    [SerializeField] private GameObject _badgePanel;
    [SerializeField] private Text _notificationCountText;

    /// <summary>
    /// True while the map HUD shows panel 1; used to detect the moment it leaves.
    /// </summary>
    private bool _isIdlePanelFocused = false;
    private IdleModeManager _idleMode;
    /// <summary>
    /// The single pending check-in coroutine, kept so a new schedule or OnDestroy can stop it.
    /// </summary>
    private IEnumerator _delayedCheckIn;
    
    private void Init()
    {
        // Without a GameManager, _idleMode stays null, and UpdateUI then hides the badge with a
        // count of 0.
        if(SingletonGameObject<GameManager>.Exists)
        {
            _idleMode = SingletonGameObject<GameManager>.Instance.IdleModeManager;
        }
        
        UpdateUI();
    }

    private void UpdateUI()
    {
        // Stays zero when the mode is missing, not ready or locked, which hides the badge.
        int notificationCount = 0;

        if (_idleMode != null && _idleMode.Ready && _idleMode.IsUnlocked)
        {
            if (_idleMode.IdleChest.HasPendingRewards)
            {
                notificationCount++;
            }

            // For example, a pending reward, two runners and no reset give a count of 3.
            notificationCount += _idleMode.UnlockedOrLevelledUpRunnerCount;

            if(_idleMode.IdleChest.NeedsReset)
            {
                notificationCount++;
            }
            
            // If the reset is 300 s away and the chest is ready in 120 s, the check-in runs at 121
            // s. If either value is zero or negative, nothing is scheduled.
            float timeUntilReset = Mathf.Min((float)_idleMode.IdleChest.TimeUntilReset.TotalSeconds, (float)_idleMode.CalculateSecondsUntilChestIsReady());
            ScheduleDelayedUpdate(timeUntilReset);
        }
        
        _badgePanel.SetActive(notificationCount > 0);
        // The text is written even when the badge is hidden.
        _notificationCountText.text = notificationCount.ToString();
    }
    
    private void ScheduleDelayedUpdate(float timeUntilReset)
    {
        // Any earlier check-in is stopped first, so at most one is pending.
        if (_delayedCheckIn != null)
        {
            StopCoroutine(_delayedCheckIn);
            _delayedCheckIn = null;
        }
        
        if(timeUntilReset > 0)
        {
            //NOTE we can assume chest is running if we need a delayed a checkin so no need to check this here. We also want
            //to add a second to any calculations to make sure the coroutine runs after we can pickup the change
            _delayedCheckIn = DelayedUpdate(timeUntilReset+1);
            StartCoroutine(_delayedCheckIn);
        }
    }
    
    private IEnumerator DelayedUpdate(float time)
    {
        yield return new WaitForSeconds(time);
        // Readiness is checked again after the wait, and CheckIn is skipped if the manager is gone
        // or not ready.
        if(_idleMode != null && _idleMode.Ready)
        {
            _idleMode.CheckIn();
        }
    }

    /// <summary>
    /// Being generic, this one method serves as the listener for every event type; the payload is
    /// ignored.
    /// </summary>
    private void HandleNotificationEvent<T>(T e)
    {
        UpdateUI();
    }

    private void HandlMapHudPanelChangedEvent(MapHUD.PanelChangedEvent e)
    {
        bool isFocused = false;
        // Only index 1 counts as focused.
        if (e.PanelIndex == 1)
        {
            isFocused = true;
        }

        // Refreshes only on the change from focused to unfocused; entering panel 1 or staying on
        // it does nothing.
        if(_isIdlePanelFocused && !isFocused)
        {
            UpdateUI();
        }

        _isIdlePanelFocused = isFocused;
    }

    private void Awake()
    {
        Events.Instance.AddListener<MapHUD.PanelChangedEvent>(HandlMapHudPanelChangedEvent);
        Events.Instance.AddListener<IdleModeManager.UnlockedEvent>(HandleNotificationEvent<IdleModeManager.UnlockedEvent>);
        Events.Instance.AddListener<IdleRunner.UnlockedEvent>(HandleNotificationEvent<IdleRunner.UnlockedEvent>);
        Events.Instance.AddListener<IdleRunner.UnclaimedLevelEvent>(HandleNotificationEvent<IdleRunner.UnclaimedLevelEvent>);
        Events.Instance.AddListener<IdleRunner.LevelUpEvent>(HandleNotificationEvent<IdleRunner.LevelUpEvent>);
        Events.Instance.AddListener<IdleChest.RewardsPendingEvent>(HandleNotificationEvent<IdleChest.RewardsPendingEvent>);
        Events.Instance.AddListener<IdleChest.ResetEvent>(HandleNotificationEvent<IdleChest.ResetEvent>);
        Events.Instance.AddListener<IdleChest.RewardCollectedEvent>(HandleNotificationEvent<IdleChest.RewardCollectedEvent>);
    }

    private void Start()
    {
        Init();
    }

    private void OnDestroy()
    {

        // Stops the pending check-in before the listeners are removed.
        if (_delayedCheckIn != null)
        {
            StopCoroutine(_delayedCheckIn);
            _delayedCheckIn = null;
        }
        
        Events.Instance.RemoveListener<MapHUD.PanelChangedEvent>(HandlMapHudPanelChangedEvent);
        Events.Instance.RemoveListener<IdleModeManager.UnlockedEvent>(HandleNotificationEvent<IdleModeManager.UnlockedEvent>);
        Events.Instance.RemoveListener<IdleRunner.UnlockedEvent>(HandleNotificationEvent<IdleRunner.UnlockedEvent>);
        Events.Instance.RemoveListener<IdleRunner.UnclaimedLevelEvent>(HandleNotificationEvent<IdleRunner.UnclaimedLevelEvent>);
        Events.Instance.RemoveListener<IdleRunner.LevelUpEvent>(HandleNotificationEvent<IdleRunner.LevelUpEvent>);
        Events.Instance.RemoveListener<IdleChest.RewardsPendingEvent>(HandleNotificationEvent<IdleChest.RewardsPendingEvent>);
        Events.Instance.RemoveListener<IdleChest.ResetEvent>(HandleNotificationEvent<IdleChest.ResetEvent>);
        Events.Instance.RemoveListener<IdleChest.RewardCollectedEvent>(HandleNotificationEvent<IdleChest.RewardCollectedEvent>);
    }
}
