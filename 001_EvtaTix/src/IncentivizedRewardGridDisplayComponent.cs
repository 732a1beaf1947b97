/*
 * Builds one level row in a reward track. It sets the level number and picks a marker sprite by
 * completion. For levels not yet completed, it adds reward cells to the grid through UIManager:
 * one for each entry in the bundle's RewardMap, plus one for unlimited lives when the bundle
 * grants any.
 */
using EvtaTix.Store;
using UnityEngine;
using UnityEngine.UI;

public class IncentivizedRewardGridDisplayComponent : ComponentController
{
    [SerializeField]
    GameObject _rewardGrid;

    [SerializeField]
    Image _checkmark;
    [SerializeField]
    Image _levelMarker;
    [SerializeField]
    Sprite[] _levelMarkerStates;
    [SerializeField]
    Text _levelNumber;

    /// <summary>
    /// _levelMarkerStates needs at least two sprites: index 1 marks a completed level, index 0 an
    /// open one. A completed level shows the checkmark and creates no reward cells.
    /// </summary>
    public void Init(int levelDisplayNumber, BundleInfo info, bool completed)
    {
        Init();
        _levelNumber.text = levelDisplayNumber.ToString();
        if (completed)
        {
            _checkmark.enabled = true;
            _levelMarker.sprite = _levelMarkerStates[1];
        }
        else
        {
            _checkmark.enabled = false;
            _levelMarker.sprite = _levelMarkerStates[0];
            foreach(var reward in info.RewardMap)
            {
                IncentivizedRewardDisplayComponent rewardDisplay = SingletonGameObject<UIManager>.Instance.AddComponent<IncentivizedRewardDisplayComponent>(_rewardGrid);
                rewardDisplay.Init(ContentManager.Instance.GetSprite(reward.Key), reward.Value);
            }
            // The millisecond amount is passed with time set to true, so the cell shows it as a
            // formatted duration rather than an "xN" count.
            if(info.GrantsUnlimitedLivesMillis > 0)
            {
                IncentivizedRewardDisplayComponent timeRewardDisplay = SingletonGameObject<UIManager>.Instance.AddComponent<IncentivizedRewardDisplayComponent>(_rewardGrid);
                timeRewardDisplay.Init(ContentManager.Instance.GetSprite("unlimitedLivesInMillis"), info.GrantsUnlimitedLivesMillis, true);
            }
        }
    }
}
