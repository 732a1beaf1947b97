using System.Collections.Generic;
using EconomyEditorSpace;
using UnityEngine;
using UnityEngine.UI;

public class RewardList : MonoBehaviour
{
    //the content node that holds the list items
    [SerializeField]
    private Transform _rewardListContent;

    protected List<string> _listOfRewards;

    //these are the possible rewards that will be in the dropdown to select from
    protected List<string> _listOfPossibleRewards;

    [SerializeField]
    private Dropdown _addRewardDropdown;

    //the actual item for the reward list
    [SerializeField]
    protected GameObject _itemForListPrefab;

    private Bundle _parentBundle;

    //initializes the list items from the JSON
    //gets a list of the possible items that can be put inside of the reward list
    public virtual void PassInfo(List<string> possibleRewards, Bundle parentBundle, Dictionary<string, int> rewards)
    {
        _parentBundle = parentBundle;

        // Holds only the keys currently shown as list items; it is rebuilt from scratch on every
        // PassInfo call.
        _listOfRewards = new List<string>();

        if (rewards != null)
        {
            foreach (KeyValuePair<string, int> item in rewards)
            {
                GameObject listItem = Instantiate(_itemForListPrefab, _rewardListContent) as GameObject;
                listItem.GetComponent<ItemForList>().Init(item.Key, item.Value, DeleteReward, UpdateRewardValue);

                _listOfRewards.Add(item.Key);
            }
        }

        // The possible rewards are copied so that adding and removing here never changes the
        // caller's list. Keys already in the rewards dictionary are not taken out of this copy.
        _listOfPossibleRewards = new List<string>();
        //gets the possible rewards and creates the list
        foreach (string item in possibleRewards)
        {
            _listOfPossibleRewards.Add(item);
        }

        RefreshNewRewardDropdown();
    }
    
    //adds a reward item to the list
    public virtual void AddReward()
    {
        // The dropdown caption is used as the reward key, so the selected option text has to match
        // the key exactly.
        string newReward = _addRewardDropdown.captionText.text;

        if(newReward != "Add Reward" && _addRewardDropdown.options.Count > 0)
        {
            BundleDescriptor parentDescriptor = new BundleDescriptor();

            // The new descriptor is replaced at once by the shared reference, so every change
            // below writes into the bundle's own data.
            parentDescriptor = _parentBundle.GetBundleGroupReference();

            if (parentDescriptor.reward == null)
            {
                parentDescriptor.reward = new Dictionary<string, int>();
                parentDescriptor.reward.Add(newReward, 0);
            }
            else
            {
                // Dictionary.Add throws if the key is already there, so a name must appear only
                // once across the dropdown and the current rewards.
                parentDescriptor.reward.Add(newReward, 0);
            }

            GameObject rewardItem = Instantiate(_itemForListPrefab, _rewardListContent) as GameObject;
            rewardItem.GetComponent<ItemForList>().Init(newReward, 0, DeleteReward, UpdateRewardValue);

            _listOfRewards.Add(newReward);

            // This writes the value 0 that the line above already stored; the reward key has to
            // exist in the dictionary before this call.
            UpdateRewardValue(newReward, 0);

            _listOfPossibleRewards.Remove(newReward);

            RefreshNewRewardDropdown();
        }
    }

    //deletes a reward item from the list
    public virtual void DeleteReward(string rewardName)
    {
        BundleDescriptor parentDescriptor = new BundleDescriptor();

        parentDescriptor = _parentBundle.GetBundleGroupReference();

        if(parentDescriptor.reward != null)
        {
            if (rewardName != null && rewardName != "")
            {
                parentDescriptor.reward.Remove(rewardName);

                // An empty reward dictionary is stored as null, so every reader must check for
                // null before using it.
                if (parentDescriptor.reward.Count == 0)
                {
                    parentDescriptor.reward = null;
                }

                _listOfRewards.Remove(rewardName);

                // The name is appended with no duplicate check, unlike
                // RewardMap.AddPossibleReward.
                _listOfPossibleRewards.Add(rewardName);

                RefreshNewRewardDropdown();
            }
        }
    }

    //deletes a reward item from the entire list
    public virtual void TotallyRemoveReward(string rewardName)
    {
        // Removes a reward both from the bundle data and from the UI. A name that is only a
        // possible option is just taken off the dropdown.
        if (_listOfRewards != null && _listOfRewards.Contains(rewardName))
        {
            _listOfRewards.Remove(rewardName);

            BundleDescriptor parentDescriptor = new BundleDescriptor();

            parentDescriptor = _parentBundle.GetBundleGroupReference();

            parentDescriptor.reward.Remove(rewardName);

            if (parentDescriptor.reward.Count == 0)
            {
                parentDescriptor.reward = null;
            }

            foreach (Transform item in _rewardListContent)
            {
                // This relies on each list item's GameObject being named after its reward key.
                if (item.gameObject.name == rewardName)
                {
                    Destroy(item.gameObject);
                }
            }
        }
        else if (_listOfPossibleRewards != null && _listOfPossibleRewards.Contains(rewardName))
        {
            RemovePossibleReward(rewardName);
        }
    }

    //updates the reward value of a particular item
    public virtual void UpdateRewardValue(string itemToUpdate, int newValue)
    {
        BundleDescriptor parentDescriptor = _parentBundle.GetBundleGroupReference();

        // The indexer inserts the key when it is missing; it throws only if the reward dictionary
        // is null.
        parentDescriptor.reward[itemToUpdate] = newValue;
    }

    public virtual void AddPossibleReward(string itemName)
    {
        _listOfPossibleRewards.Add(itemName);
        
        RefreshNewRewardDropdown();
    }

    public virtual void RemovePossibleReward(string itemName)
    {
        _listOfPossibleRewards.Remove(itemName);

        RefreshNewRewardDropdown();
    }

    //refreshes the dropdown when we add or remove an item
    //this function is called when we have another script that also controls this dropdown and modifies the contents
    public virtual void RefreshNewRewardDropdown()
    {
        if (_listOfPossibleRewards != null)
        {
            _addRewardDropdown.ClearOptions();

            _addRewardDropdown.AddOptions(_listOfPossibleRewards);

            // Resetting to index 0 keeps the caption on a real option after the option set
            // changes.
            _addRewardDropdown.value = 0;

            _addRewardDropdown.RefreshShownValue();

            // This keeps the dropdown drawn after the list items, so new items never cover it.
            _addRewardDropdown.transform.SetAsLastSibling();
        }
    }

    //destroys the information in the list when we turn the reward off
    public virtual void NullifySelf()
    {
        // The children are only walked when the content node has any.
        if (_rewardListContent.transform.childCount > 0)
        {
            foreach (Transform child in _rewardListContent.transform)
            {
                if (child.gameObject.GetComponent<ItemForList>() != null)
                {
                    child.gameObject.GetComponent<ItemForList>().Delete();
                }
            }
        }

        // The possible rewards list is left as it is, so the dropdown options carry over to the
        // next activation.
        _listOfRewards = new List<string>();

        _rewardListContent.gameObject.SetActive(false);
    }

    public virtual List<string> ReturnPossibleRewards()
    {
        return _listOfPossibleRewards;
    }
}
