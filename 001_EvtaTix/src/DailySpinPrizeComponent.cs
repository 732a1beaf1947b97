/*
 * Shows the prize from one daily spin. It picks one of three layouts by how many rewards there
 * are: one, two, or any other count. It fills each slot with the reward's sprite and count, then
 * fires the matching animator trigger. Only the chest layout can also show an unlimited-lives
 * duration, in the slot after the item rewards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using EvtaTix.Constants;
[System.Serializable]
public class DailySpinRewardUIContent
{
    public Image RewardImage;
    public Text RewardCount;
}

public class DailySpinPrizeComponent : MonoBehaviour
{

    [SerializeField]
    DailySpinRewardUIContent _singleRewardUI;
    [SerializeField]
    DailySpinRewardUIContent[] _twoRewardsUI;
    [SerializeField]
    DailySpinRewardUIContent[] _chestRewardUI;
    [SerializeField]
    GameObject _singleRewardUIParent;
    [SerializeField]
    GameObject _twoRewardsUIParent;
    [SerializeField]
    GameObject _chestRewardUIParent;
    [SerializeField]
    Animator _animator;

    /// <summary>
    /// All three parents are hidden first, so a reused component shows only the chosen layout. An
    /// empty dictionary falls into the chest branch. The two-reward and chest arrays are filled in
    /// dictionary enumeration order, so they need at least as many slots as there are rewards. The
    /// chest array needs one more slot when a duration is given. unlimitedLivesDuration is read
    /// only in the chest branch.
    /// </summary>
    public void Init(Dictionary<string, int> rewards, long unlimitedLivesDuration)
    {
        _singleRewardUIParent.SetActive(false);
        _twoRewardsUIParent.SetActive(false);
        _chestRewardUIParent.SetActive(false);

        if (rewards.Count == 1)
        {
            _singleRewardUIParent.SetActive(true);
            var reward = rewards.First();
            SetRewardUI(_singleRewardUI, reward.Key, reward.Value);
            _animator.SetTrigger("Single");
        }
        else if (rewards.Count == 2)
        {
            _twoRewardsUIParent.SetActive(true);
            int index = 0;
            foreach (var reward in rewards)
            {
                SetRewardUI(_twoRewardsUI[index], reward.Key, reward.Value);
                index++;
            }
            _animator.SetTrigger("Double");
        }
        else
        {
            _chestRewardUIParent.SetActive(true);

            int index = 0;
            foreach (var reward in rewards)
            {
                SetRewardUI(_chestRewardUI[index], reward.Key, reward.Value);
                index++;
            }

            if (unlimitedLivesDuration > 0)
            {
                // After the loop, index equals rewards.Count, so the lives entry takes the next
                // free slot. For example, with three rewards it goes in slot 3, the fourth one.
                SetRewardUI(_chestRewardUI[index], Constants.UnlimitedLivesItemId, unlimitedLivesDuration, true);
            }

            _animator.SetTrigger("Jackpot");
        }
    }

    /// <summary>
    /// Looks up the sprite by reward id. A zero count clears the label. A time reward is formatted
    /// as a duration, and any other count gets an "x" prefix, so 5 shows as "x5".
    /// </summary>
    private void SetRewardUI(DailySpinRewardUIContent ui, string rewardId, long count, bool time = false)
    {
        ui.RewardImage.sprite = ContentManager.Instance.GetSprite(rewardId);
        if (count != 0)
        {
            if (time)
            {
                ui.RewardCount.text = PlayerClockManager.GetUnlimitedLivesRewardTime(count);
            }
            else
            {
                ui.RewardCount.text = "x" + count.ToString();
            }
        }
        else
        {
            ui.RewardCount.text = string.Empty;
        }
    }

}
