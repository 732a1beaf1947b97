/*
 * Shows which chests in the current idle location have been earned, as a row of slots and a
 * slider. Init reads the location's chest list from the idle mode manager, marks every chest
 * before the current one as earned and sets the bar to the current index over the chest count. It
 * runs on Start, after a finished reset, and when an update event reports a different location.
 * Reward-collected events then check off single slots and advance the bar without a rebuild.
 */
using System;
using Pantheon.Common.Modules.Idle;
using UnityEngine;
using UnityEngine.UI;

public class IdleChestProgressControl : MonoBehaviour
{
    [Serializable]
    class ChestSlot
    {
        [SerializeField]
        private Image _chestIcon;
        [SerializeField]
        private Image _checkIcon;

        /// <summary>
        /// An earned slot shows only its check icon; an unearned one shows the chest sprite, loaded
        /// only when the content has that id.
        /// </summary>
        public void Init(string chestId, bool earned)
        {
            if (!earned && ContentManager.Instance.ContainsItemId(chestId))
            {
                ItemEntry chestItemEntry = ContentManager.Instance.GetItem(chestId);
                _chestIcon.sprite = chestItemEntry.ItemSprite;
            }
            _chestIcon.gameObject.SetActive(!earned);
            _checkIcon.gameObject.SetActive(earned);
        }
    }

    [SerializeField]
    private System.Collections.Generic.List<ChestSlot> _chestSlots;
    [SerializeField]
    private Slider _progressBar;

    private IdleModeManager _idleMode;
    private System.Collections.Generic.List<IdleChestConfigDto> _allChestsInLocation;
    private int _chestCountInLocation;
    /// <summary>
    /// Update events compare against this to rebuild only when the chest moves to another location.
    /// </summary>
    private string _currentLocationId = string.Empty;

    private void Init()
    {
        // Until the manager reports Ready, Init does nothing and the previous list and location
        // stay in place.
        if (SingletonGameObject<GameManager>.Exists && SingletonGameObject<GameManager>.Instance.IdleModeManager != null &&
            SingletonGameObject<GameManager>.Instance.IdleModeManager.Ready)
        {
            _idleMode = SingletonGameObject<GameManager>.Instance.IdleModeManager;
            _currentLocationId = _idleMode.IdleChest.LocationId;

            _allChestsInLocation = _idleMode.GetAllChestsInLocation(_currentLocationId);
            IdleChestConfigDto currentChest = _allChestsInLocation.Find(o => o.Key == _idleMode.IdleChest.ChestId);
            // With four chests and the current one at index 2, slots 0 and 1 show checks and the
            // bar reads 2/4 = 0.5.
            int currentIndex = _allChestsInLocation.IndexOf(currentChest);

            for (int i = 0; i < _chestSlots.Count; i++)
            {
                if(i < _allChestsInLocation.Count)
                {
                    _chestSlots[i].Init(_allChestsInLocation[i].Visuals, i < currentIndex);
                }
                else
                {
                    // Cancel out the Slot that is possibley generated from the merchant chest
                    _chestSlots[i].Init(_allChestsInLocation[_allChestsInLocation.Count - 1].Visuals, false);
                }
            }

            _chestCountInLocation = _allChestsInLocation.Count;
            _progressBar.value = (float)currentIndex / _chestCountInLocation;
        }
    }

    private void HandleIdleChestRewardCollectedEvent(IdleChest.RewardCollectedEvent e)
    {
        IdleChestConfigDto collectedChest = _allChestsInLocation.Find(o => o.Key == e.ChestId);
        int indexOfCollectedChest = _allChestsInLocation.IndexOf(collectedChest);

        // Collecting index 1 of 4 checks slot 1 and sets the bar to (1+1)/4 = 0.5; chests not
        // found (index -1) or past the last slot are ignored.
        if (indexOfCollectedChest >= 0 && indexOfCollectedChest < _chestSlots.Count)
        {
            _chestSlots[indexOfCollectedChest].Init(_allChestsInLocation[indexOfCollectedChest].Visuals, true);
            _progressBar.value = (float)(indexOfCollectedChest + 1) / _chestCountInLocation;
        }
    }

    private void HandleIdleChestResetEvent(IdleChest.ResetEvent e)
    {
        // Only a finished reset rebuilds; other reset types leave the slots as they are.
        if (e.Type == IdleChest.ResetEvent.EventType.FinishedReset)
        {
            Init();
        }
    }

    private void HandleIdleChestUpdateEvent(IdleChest.UpdateEvent e)
    {
        if (e.Chest.LocationId != _currentLocationId)
        {
            Init();
        }
    }

    private void Awake()
    {
        Events.Instance.AddListener<IdleChest.RewardCollectedEvent>(HandleIdleChestRewardCollectedEvent);
        Events.Instance.AddListener<IdleChest.ResetEvent>(HandleIdleChestResetEvent);
        Events.Instance.AddListener<IdleChest.UpdateEvent>(HandleIdleChestUpdateEvent);
    }

    private void Start()
    {
        Init();
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<IdleChest.RewardCollectedEvent>(HandleIdleChestRewardCollectedEvent);
        Events.Instance.RemoveListener<IdleChest.ResetEvent>(HandleIdleChestResetEvent);
        Events.Instance.RemoveListener<IdleChest.UpdateEvent>(HandleIdleChestUpdateEvent);
    }
}
