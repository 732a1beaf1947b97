using System.Collections.Generic;
using EconomyEditorSpace;
using UnityEngine;
using UnityEngine.UI;

//this script deals with instantiating the reward map prefab and the functionality within the reward map

public class RewardMap : MonoBehaviour
{
    //the object that holds the reward map prefabs
    [SerializeField]
    protected Transform _rewardMapContent;

    protected List<string> _listOfRewards;

    //these are the possible rewards that will be in the dropdown to selet from
    protected List<string> _listOfPossibleRewards;

    //the dropdown gameobject that is a part of the reward map
    [SerializeField]
    protected Dropdown _addRewardDropdown;

    //the item for map prefab that will be instantiated
    [SerializeField]
    protected GameObject _itemForMapPrefab;

    protected Bundle _parentBundle;

    //initializes the list items from the JSON
    //gets a list of the possible items that can be put inside of the reward map
    public virtual void PassInfo(List<string> possibleRewards, Bundle parentBundle, Dictionary<string, string> rewards)
    {
        _parentBundle = parentBundle;

        _listOfRewards = new List<string>();
        // Filled before the rewards are read so that keys already in the map can be taken out of
        // the dropdown options.
        _listOfPossibleRewards = new List<string>();

        //gets the possible rewards and creates the list
        foreach (string item in possibleRewards)
        {
            _listOfPossibleRewards.Add(item);
        }

        //makes the rewards
        if (rewards != null)
        {
            foreach (KeyValuePair<string, string> item in rewards)
            {
                GameObject mapItem = Instantiate(_itemForMapPrefab, _rewardMapContent) as GameObject;
                mapItem.GetComponent<ItemForMap>().Init(item.Key, item.Value, this, DeleteReward, UpdateRewardValue);

                _listOfRewards.Add(item.Key);

                //this is a problem because the rewardMap and the rewardTable can have overlapping items so we have to check it 
                _listOfPossibleRewards.Remove(item.Key);
            }
        }

        RefreshNewRewardDropdown();
    }

    //this function adds a reward item to the list
    public virtual void AddReward()
    {
        string newReward = _addRewardDropdown.captionText.text;
        

        if (newReward != "Add Reward")
        {
            BundleDescriptor parentDescriptor = new BundleDescriptor();

            parentDescriptor = _parentBundle.GetBundleGroupReference();

            // When the map is null only the empty dictionary is created here; the entry itself is
            // added later by UpdateRewardValue through the indexer.
            if (parentDescriptor.rewardMap == null)
            {
                parentDescriptor.rewardMap = new Dictionary<string, string>();
            }
            else
            {
                // Add throws on a duplicate key, and an existing key is removed from the options
                // at load time, so the dropdown should not offer it again.
                parentDescriptor.rewardMap.Add(newReward, string.Empty);
            }


            //create new item for the map & initialize it
            GameObject mapItem = Instantiate(_itemForMapPrefab, _rewardMapContent) as GameObject;
            mapItem.GetComponent<ItemForMap>().Init(newReward, string.Empty, this, DeleteReward, UpdateRewardValue);
            if(_listOfRewards == null)
            {
                _listOfRewards = new List<string>();
            }

            _listOfRewards.Add(newReward);

            // On a freshly created map this call is what inserts the key, so it must stay after
            // the null check above.
            UpdateRewardValue(newReward, string.Empty);

            _listOfPossibleRewards.Remove(newReward);

            RefreshNewRewardDropdown();
        }
    }

    //this function deletes a reward item from the list
    public virtual void DeleteReward(string rewardName)
    {
        BundleDescriptor parentDescriptor = new BundleDescriptor();

        parentDescriptor = _parentBundle.GetBundleGroupReference();

        if(parentDescriptor.rewardMap != null)
        {
            if (rewardName != null && rewardName != "")
            {
                parentDescriptor.rewardMap.Remove(rewardName);

                if (parentDescriptor.rewardMap.Count == 0)
                {
                    parentDescriptor.rewardMap = null;
                }

                _listOfRewards.Remove(rewardName);

                // AddPossibleReward skips a name that is already present, so an option cannot be
                // listed twice. The refresh on the next line runs a second time when the name was
                // new.
                AddPossibleReward(rewardName);

                RefreshNewRewardDropdown();
            }
        }
    }

    //this function deletes a reward item from the entire list
    public virtual void TotallyRemoveReward(string rewardName)
    {
        if (_listOfRewards != null && _listOfRewards.Contains(rewardName))
        {
            _listOfRewards.Remove(rewardName);

            BundleDescriptor parentDescriptor = new BundleDescriptor();

            parentDescriptor = _parentBundle.GetBundleGroupReference();

            parentDescriptor.rewardMap.Remove(rewardName);

            if (parentDescriptor.rewardMap.Count == 0)
            {
                parentDescriptor.rewardMap = null;
            }

            //attempt to remove the item from the list content
            foreach (Transform item in _rewardMapContent)
            {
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

    /// <summary>
    /// Splits a stored value written as "a:b" into two ints. Segments beyond the second are
    /// ignored. For example, "3:7" gives [3, 7] and "5" gives [5, 0].
    /// </summary>
    public virtual int[] ReturnRewardValue(string rewardToReturn)
    {
        BundleDescriptor parentDescriptor = _parentBundle.GetBundleGroupReference();

        string returnVal = parentDescriptor.rewardMap[rewardToReturn];

        string[] splitString = returnVal.Split(new char[] { ':' });

        int[] rewardVal = new int[2];

        // Every segment is read, up to the size of the two-element array.
        for (int i = 0; i < splitString.Length && i < rewardVal.Length; i++)
        {
            // Empty segments, such as the string.Empty new entries start with, stay at zero.
            if (splitString[i] != string.Empty)
                rewardVal[i] = int.Parse(splitString[i]);
        }

        return rewardVal;
    }

    /// <summary>
    /// Returns one int for a plain number and two for "a:b", so "4" gives [4] and "4:9" gives [4,
    /// 9]. Any part beyond the second is ignored. int.Parse throws on empty or non-numeric input,
    /// including the string.Empty that new entries start with.
    /// </summary>
    public virtual int[] SplitValueString(string valueString)
    {
        string[] tempString = valueString.Split(new char[] { ':' });
        int[] returnArray;
        if (tempString.Length == 1)
        {
            returnArray = new int[1];
            returnArray[0] = int.Parse(tempString[0]);
        }
        else
        {
            returnArray = new int[2];
            returnArray[0] = int.Parse(tempString[0]);
            returnArray[1] = int.Parse(tempString[1]);
        }

        return returnArray;
    }

    //this function updates the actual json with whatever the player changed in the map
    public virtual void UpdateRewardValue(string itemToUpdate, string newValue)
    {
        BundleDescriptor parentDescriptor = _parentBundle.GetBundleGroupReference();

        // The indexer inserts or overwrites the entry; it throws only if rewardMap is null.
        parentDescriptor.rewardMap[itemToUpdate] = newValue;
    }


    public virtual void AddPossibleReward(string itemName)
    {
        if (!_listOfPossibleRewards.Contains(itemName))
        {
            _listOfPossibleRewards.Add(itemName);

            RefreshNewRewardDropdown();
        }
    }

    public virtual void RemovePossibleReward(string itemName)
    {
        _listOfPossibleRewards.Remove(itemName);

        RefreshNewRewardDropdown();
    }

    //this function refreshes the dropdown when we add or remove an item
    //this function is called when we have another script that also controls this dropdown and modifies the contents
    public virtual void RefreshNewRewardDropdown()
    {
        if (_listOfPossibleRewards != null)
        {
            _addRewardDropdown.ClearOptions();

            _addRewardDropdown.AddOptions(_listOfPossibleRewards);
            

            _addRewardDropdown.value = 0;

            _addRewardDropdown.RefreshShownValue();

            _addRewardDropdown.transform.SetAsLastSibling();
        }
    }

    //this function destroys the information in the list when we turn the reward off
    public virtual void NullifySelf()
    {
        // The children are only walked when the content node has any.
        if (_rewardMapContent.transform.childCount > 0)
        {
            foreach (Transform child in _rewardMapContent.transform)
            {
                if (child.gameObject.GetComponent<ItemForMap>() != null)
                {
                    child.gameObject.GetComponent<ItemForMap>().Delete();
                }
            }
        }

        // The dropdown options are kept, while the record of shown rewards is cleared.
        _listOfRewards = new List<string>();

        _rewardMapContent.gameObject.SetActive(false);
    }

    public virtual List<string>ReturnPossibleRewards()
    {
        return _listOfPossibleRewards;
    }

    public virtual List<string> ReturnRewards()
    {
        return _listOfRewards;
    }
}
