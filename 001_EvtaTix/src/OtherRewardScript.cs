/*
 * Edits the bundle's top-level otherReward dictionary, which holds an int amount for each reward
 * name. PassInfo must run first: it keeps the bundle, splits EconomyEditor.OtherRewardOptions into
 * chosen and possible names, and spawns an ItemForList row for each stored reward. Adding a reward
 * moves its name from the possible list to the chosen list and spawns a row. A row's delete moves
 * the name back, and every change rebuilds the dropdown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EconomyEditorSpace;


// Script designed to stand alone for only storing onther rewards
public class OtherRewardScript : MonoBehaviour
{
    [SerializeField] protected Transform _otherRewardContent;

    [SerializeField] protected GameObject _otherRewardItemPrefab;
    Bundle _parentBundle;

    [SerializeField] Dropdown _addRewardDropdown;

    List<string> _listOfPossibleRewards;
    protected List<string> _listOfRewards;

    public virtual void PassInfo(Dictionary<string, int> rewards, Bundle parentBundle)
    {
        _parentBundle = parentBundle;

        _listOfPossibleRewards = new List<string>();
        foreach (string possibleReward in SingletonGameObject<EconomyEditor>.Instance.OtherRewardOptions)
        {
            _listOfPossibleRewards.Add(possibleReward);
        }

        _listOfRewards = new List<string>();

        if (rewards != null)
        {
            foreach (KeyValuePair<string, int> item in rewards)
            {
                _listOfPossibleRewards.Remove(item.Key);
                _listOfRewards.Add(item.Key);
                GameObject itemObject = Instantiate(_otherRewardItemPrefab, _otherRewardContent) as GameObject;
                itemObject.GetComponent<ItemForList>().Init(item.Key, item.Value, DeleteReward, UpdateRewardValue);
            }
        }

        RefreshNewRewardDropdown();
    }

    public virtual void AddReward()
    {
        string rewardToAdd = _addRewardDropdown.captionText.text;

        // A caption of "Add Other Reward" adds nothing.
        if (rewardToAdd != "Add Other Reward")
        {
            BundleDescriptor thisBundle = new BundleDescriptor();
            thisBundle = _parentBundle.GetBundleGroupReference();

            // A new dictionary gets the key through UpdateRewardValue below, with value 0; an
            // existing one gets it from Add.
            if (thisBundle.otherReward == null)
            {
                thisBundle.otherReward = new Dictionary<string, int>();
            }
            else
            {
                thisBundle.otherReward.Add(rewardToAdd, 0);
            }

            GameObject itemObject = Instantiate(_otherRewardItemPrefab, _otherRewardContent) as GameObject;
            itemObject.GetComponent<ItemForList>().Init(rewardToAdd, 0, DeleteReward, UpdateRewardValue);
            _listOfRewards.Add(rewardToAdd);

            UpdateRewardValue(rewardToAdd, 0);
            _listOfPossibleRewards.Remove(rewardToAdd);
            RefreshNewRewardDropdown();
        }
    }

    public virtual void DeleteReward(string rewardName)
    {
        BundleDescriptor thisBundle = new BundleDescriptor();
        thisBundle = _parentBundle.GetBundleGroupReference();

        if (thisBundle.otherReward != null && !string.IsNullOrEmpty(rewardName))
        {
            thisBundle.otherReward.Remove(rewardName);

            // An emptied dictionary becomes null, and AddReward makes a new one when it finds
            // null.
            if (thisBundle.otherReward.Count == 0)
            {
                thisBundle.otherReward = null;
            }

            _listOfRewards.Remove(rewardName);
            _listOfPossibleRewards.Add(rewardName);
            RefreshNewRewardDropdown();
        }
    }

    public virtual void UpdateRewardValue(string itemToUpdate, int newValue)
    {
        BundleDescriptor thisBundle = _parentBundle.GetBundleGroupReference();

        // The indexer adds or overwrites the entry; the dictionary must already exist.
        thisBundle.otherReward[itemToUpdate] = newValue;
    }

    public virtual void RefreshNewRewardDropdown()
    {
        // Before PassInfo the list is null and nothing changes. Otherwise the options are rebuilt
        // and the first one is selected.
        if (_listOfPossibleRewards != null)
        {
            _addRewardDropdown.ClearOptions();
            _addRewardDropdown.AddOptions(_listOfPossibleRewards);
            _addRewardDropdown.value = 0;
            _addRewardDropdown.RefreshShownValue();
            _addRewardDropdown.transform.SetAsLastSibling();
        }
    }
}
