/*
 * Shows a chest-opening animation with the chest rewards a bundle grants, then lets the player
 * claim them. Init keeps only reward items tagged for chests, fills the reward slots, marks the
 * map play button obscured and starts the chest animation. The public OnChestEntered and
 * OnChestExited hooks drive the rest of the animation. Claiming either buys the current buildable
 * marker's bundle with soft currency, closing when that request calls back, or closes straight
 * away. The completion callback runs from OnDestroy, so it fires whenever the object is destroyed,
 * including when Init finds nothing to show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvtaTix;
using EvtaTix.Constants;
using EvtaTix.Store;
using EvtaTix.TransactionServer;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class RewardGameObject
{
    public Image RewardImage;
    public Text RewardText;
    public Text TimeText;
}

public class ChestRewardComponent : ComponentController
{
    [SerializeField] private Animator _chestAnimator;
    [SerializeField] private Animator _rewardAnimator;

    [SerializeField] private Button _claimButton;

    [SerializeField] private RewardGameObject[] _rewardObjects;

    /// <summary>
    /// Invoked from OnDestroy, so callers hear back only once the object is gone.
    /// </summary>
    private Action _onComplete;
    /// <summary>
    /// Number of filled slots. PopulateRewards adds one for unlimited lives, and OnChestEntered
    /// builds the reward animator trigger from this count.
    /// </summary>
    private int _totalRewardsCount;
    private BuildableMarkerData _buildableMarkerData;
    private long _unlimitedLivesMillis;

    public void Init(string bundleId, Dictionary<string, int> rewards, Action onComplete = null, bool buildableReward = true)
    {
        _onComplete = onComplete;
        _buildableMarkerData = null;

        // Parse chest reward BundleItems from rewards
        _unlimitedLivesMillis =
            GameStoreUtils.GetUnlimitedLivesGrantedInMillis(bundleId);

        // Check for rewards and infinite lives
        if (rewards == null && _unlimitedLivesMillis == 0)
        {
            // Nothing to show: destroying the object runs _onComplete through OnDestroy, and the
            // scrim and play-button steps below are skipped.
            OnChestExited();
            return;
        }

        // A null reward map is treated as empty, so unlimited lives alone still open the chest;
        // only items tagged CHEST_REWARD are kept.
        var filteredRewards = (rewards ?? new Dictionary<string, int>())
            .Where(kvp => SingletonGameObject<GameManager>.Instance.DisplayInventoryManager.ItemHasTag(kvp.Key, InventoryItem.Tag.CHEST_REWARD))
            .ToDictionary(t => t.Key, t => t.Value);

        if (filteredRewards.Count == 0 && _unlimitedLivesMillis == 0)
        {
            OnChestExited();
            return;
        }
        else
        {
            Events.Instance.Raise(new MapHudPlayButtonObscured(true));
            _totalRewardsCount = filteredRewards.Count;

            // The count is set before PopulateRewards, which may raise it by one for the
            // unlimited-lives slot.
            PopulateRewards(filteredRewards);

            _chestAnimator.SetTrigger("Enter");
        }

        // Runs only when rewards are shown. The empty path returns above.
        SingletonGameObject<ScrimController>.Instance.PushScrimLayer(new GameObject[] { gameObject }, false);

        if (buildableReward)
        {
            // Captured now so OnClaim can tell whether claiming needs a purchase; with
            // buildableReward false, the screen just closes on claim.
            _buildableMarkerData = SingletonGameObject<MapController>.Instance.CurrentBuildableMarkerData;
        }
    }

    public void OnChestEntered()
    {
        // For example, two items plus unlimited lives give a count of 3 and the trigger
        // "Rewards3_LS".
        string rewardAnimString = "Rewards" + _totalRewardsCount + "_LS";
        _rewardAnimator.SetTrigger(rewardAnimString);
    }

    public void OnClaim()
    {
        SingletonGameObject<ScrimController>.Instance.RemoveGameObjectFromScrim(gameObject, false);

        // Disabled first so a second tap cannot start another request while one is pending; only
        // the offline path enables it again.
        _claimButton.interactable = false;

        if (_buildableMarkerData != null)
        {
            // The popup will close after transaction is finished.
            RequestBuyBuildableBundle();
        }
        else
        {
            CloseRewardScreen();
        }
    }

    private void CloseRewardScreen()
    {
        _claimButton.interactable = false;

        // Reset clears the reward animation and Exit plays the chest out; the object is destroyed
        // only when OnChestExited is called.
        _rewardAnimator.SetTrigger("Reset");
        _chestAnimator.SetTrigger("Exit");

        Events.Instance.Raise(new BuildableRewardClaimed());
        Events.Instance.Raise(new MapHudPlayButtonObscured(false));
    }

    private void RequestBuyBuildableBundle()
    {
        int currentRegionId = SingletonGameObject<MapController>.Instance.MapRegionData.DataId;

        // The first action runs when the internet is reachable and hands CloseRewardScreen to the
        // purchase request as its callback; the second runs when offline.
        SingletonGameObject<GameDataTransactionManager>.Instance.AssertInternetReachability(() =>
        {
            SingletonGameObject<PlayerPersistenceManager>.Instance.RequestBuyBuildableBundleWithSoftCurrency(
                    _buildableMarkerData.BuildableItemName, currentRegionId, _buildableMarkerData.MarkerId,
                    CloseRewardScreen);
        },
        () =>
        {
            // Re-enables claiming so the player can retry after dismissing the offline notice.
            _claimButton.interactable = true;
            var offlineNoticePopupController =
                SingletonGameObject<UIManager>.Instance.OpenPopup<OfflineNoticePopupController>();
            offlineNoticePopupController.Init();
        });
    }

    public void OnChestExited()
    {
        Destroy(gameObject);
    }

    private void OnDestroy()
    {
        if (_onComplete != null)
        {
            _onComplete();
        }
    }

    private void PopulateRewards(Dictionary<string, int> rewards)
    {
        int rewardIndex = 0;
        // Slots are filled in dictionary enumeration order, so _rewardObjects needs one slot per
        // item, plus one more when unlimited lives are granted.
        foreach (var reward in rewards)
        {
            _rewardObjects[rewardIndex].RewardImage.sprite = ContentManager.Instance.GetSprite(reward.Key);
            _rewardObjects[rewardIndex].RewardText.text = "x" + reward.Value;
            rewardIndex++;
        }

        if (_unlimitedLivesMillis > 0)
        {
            _rewardObjects[rewardIndex].RewardImage.sprite =
                ContentManager.Instance.GetSprite(Constants.UnlimitedLivesItemId);
            // The lives slot shows a duration in TimeText instead of a count.
            _rewardObjects[rewardIndex].RewardText.gameObject.SetActive(false);
            _rewardObjects[rewardIndex].TimeText.gameObject.SetActive(true);
            _rewardObjects[rewardIndex].TimeText.text = PlayerClockManager.GetUnlimitedLivesRewardTime(_unlimitedLivesMillis);
            _totalRewardsCount++;
        }
    }
}
