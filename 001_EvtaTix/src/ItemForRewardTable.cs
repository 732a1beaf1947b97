/*
 * Edits one entry of a bundle's rewardTable list, chosen by _indexInTableList, in three parts: a
 * reward map with string amounts, a dictionary of other rewards with int amounts, and a weight.
 * One PassInfo sets up an empty entry with both sections closed behind their add buttons; the
 * other rebuilds rows from loaded data and opens the sections that have data. Rows report edits
 * back through callbacks, and every write goes to the descriptor returned by the parent bundle.
 * Each section moves names between a chosen list and a possible list, and the possible list feeds
 * its add dropdown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EconomyEditorSpace;

public class ItemForRewardTable : RewardMap
{
    /// <summary>
    /// Position of this entry in the bundle's rewardTable; every read and write indexes with it.
    /// </summary>
    protected int _indexInTableList;

    [SerializeField] protected InputField _weightInputField;

    protected RewardTableScript _parentTable;
    Action<int> _onDelete;

    [SerializeField] protected Transform _otherRewardContent;

    [SerializeField] protected GameObject _otherRewardItemPrefab;
    [SerializeField] Dropdown _addOtherRewardDropdown;

    /// <summary>
    /// Serialized, but each PassInfo replaces it with the names from
    /// EconomyEditor.OtherRewardOptions.
    /// </summary>
    [SerializeField] List<string> _listOfPossibleOtherRewards;

    /// <summary>
    /// Other rewards already in this entry; it can stay null until AddOtherReward creates it.
    /// </summary>
    protected List<string> _listOfOtherRewards;
    #region Map Variables
    [SerializeField] protected GameObject AddMapButton;
    [SerializeField] protected GameObject MapUiParent;

    [SerializeField] protected GameObject AddOtherButton;
    [SerializeField] protected GameObject OtherUiParent;
    #endregion


    /// <summary>
    /// Sets up a new, empty entry: both possible lists start full, no rows are spawned, nothing is
    /// written to the bundle, and both sections start closed behind their add buttons.
    /// </summary>
    public void PassInfo(Bundle parentBundle, RewardTableScript parentTable, int indexInTable, Action<int> deleteCallback)
    {
        _parentBundle = parentBundle;

        _indexInTableList = indexInTable;
        _onDelete = deleteCallback;

        _listOfPossibleRewards = new List<string>();
        foreach (string possibleReward in _parentBundle.PossibleRewards)
        {
            _listOfPossibleRewards.Add(possibleReward);
        }
        RefreshMapNewRewardDropdown();

        _listOfPossibleOtherRewards = new List<string>();
        foreach (string possibleReward in SingletonGameObject<EconomyEditor>.Instance.OtherRewardOptions)
        {
            _listOfPossibleOtherRewards.Add(possibleReward);
        }
        RefreshNewOtherRewardDropdown();

        AddMapButton.SetActive(true);
        AddOtherButton.SetActive(true);
        MapUiParent.SetActive(false);
        OtherUiParent.SetActive(false);
    }

    /// <summary>
    /// Rebuilds an entry from loaded data. Only a non-null rewards or otherRewards opens its
    /// section. Each name already present spawns a row and is taken out of the matching possible
    /// list, so the dropdowns offer only unused rewards.
    /// </summary>
    public void PassInfo(List<string> possibleRewards, Bundle parentBundle ,Dictionary<string, string> rewards, Dictionary<string, int> otherRewards, int weight, 
        RewardTableScript parentTable, int indexInTableList, Action<int> deleteCallback)
    {
        if (rewards != null)
        {
            AddMapButton.SetActive(false);
            MapUiParent.SetActive(true);
        }

        _parentBundle = parentBundle;

        _listOfRewards = new List<string>();
        _listOfPossibleRewards = new List<string>();

        foreach (string possibleReward in possibleRewards)
        {
            _listOfPossibleRewards.Add(possibleReward);
        }

        if (rewards != null)
        {
            foreach (KeyValuePair<string, string> mapItem in rewards)
            {
                GameObject itemObject = Instantiate(_itemForMapPrefab, _rewardMapContent) as GameObject;
                // The row's callbacks point back at this entry, so its edits and deletes land in
                // this table slot.
                itemObject.GetComponent<ItemForMap>().Init(mapItem.Key, mapItem.Value, this, DeleteMapReward, UpdateMapReward);
                _listOfRewards.Add(mapItem.Key);
                _listOfPossibleRewards.Remove(mapItem.Key);
            }
        }

        RefreshMapNewRewardDropdown();

        _listOfPossibleOtherRewards = new List<string>();
        foreach (string possibleReward in SingletonGameObject<EconomyEditor>.Instance.OtherRewardOptions)
        {
            _listOfPossibleOtherRewards.Add(possibleReward);
        }

        if (otherRewards != null)
        {
            AddOtherButton.SetActive(false);
            OtherUiParent.SetActive(true);

            _listOfOtherRewards = new List<string>();
            foreach (KeyValuePair<string, int> item in otherRewards)
            {
                _listOfPossibleOtherRewards.Remove(item.Key);
                _listOfOtherRewards.Add(item.Key);
                GameObject itemObject = Instantiate(_otherRewardItemPrefab, _otherRewardContent) as GameObject;
                itemObject.GetComponent<ItemForList>().Init(item.Key, item.Value, DeleteOtherReward, UpdateOtherRewardValue);
            }
        }

        RefreshNewOtherRewardDropdown();

        _weightInputField.text = weight.ToString();

        _parentTable = parentTable;
        _indexInTableList = indexInTableList;
        _onDelete = deleteCallback;
    }

    #region Map Reward methods
    public void AddMap()
    {
        BundleDescriptor thisBundle = new BundleDescriptor();
        thisBundle = _parentBundle.GetBundleGroupReference();

        // A delete that emptied the table list stored it as null; it is made again here, as
        // AddTableEntry makes it. The list may be shorter than this entry's index, so new
        // RewardTables are added until the index is valid.
        if (thisBundle.rewardTable == null)
        {
            thisBundle.rewardTable = new List<RewardTable>();
        }
        // For example, with one table and index 2 the loop adds two RewardTables, leaving Count 3
        // so index 2 exists.
        while(thisBundle.rewardTable.Count - 1 < _indexInTableList)
        {
            thisBundle.rewardTable.Add(new RewardTable());
        }

        // An existing map is kept, so reopening the section does not wipe earlier rewards.
        if(thisBundle.rewardTable[_indexInTableList].rewardMap == null)
        {
            thisBundle.rewardTable[_indexInTableList].rewardMap = new Dictionary<string, string>();
        }

        AddMapButton.SetActive(false);
        MapUiParent.SetActive(true);
    }

    public void DeleteMap()
    {
        // Each ItemForMap.Delete calls DeleteMapReward for its name before destroying the row.
        // Unity destroys objects at frame end, so the loop over the children is not disturbed.
        if (_rewardMapContent.transform.childCount > 0)
        {
            foreach (Transform item in _rewardMapContent.transform)
            {
                if (item.gameObject.GetComponent<ItemForMap>() != null)
                {
                    item.gameObject.GetComponent<ItemForMap>().Delete();
                }
            }
        }

        _listOfRewards = new List<string>();

        BundleDescriptor thisBundle = new BundleDescriptor();
        thisBundle = _parentBundle.GetBundleGroupReference();

        // Set to null rather than emptied, the same state DeleteMapReward leaves when the last
        // reward goes; this line needs the table slot to exist.
        thisBundle.rewardTable[_indexInTableList].rewardMap = null;

        AddMapButton.SetActive(true);
        MapUiParent.SetActive(false);
    }

    /// <summary>
    /// this method retrieves the active dropdown reward, and adds it to the list of map Items
    /// This also Assigns a bundle value of string empty, 
    /// </summary>
    public void AddMapReward()
    {
        // The dropdown caption is read as the choice; when it reads "Add Reward" nothing is added.
        string rewardToAdd = _addRewardDropdown.captionText.text;

        if (rewardToAdd != "Add Reward")
        {
            BundleDescriptor thisBundle = new BundleDescriptor();
            thisBundle = _parentBundle.GetBundleGroupReference();

            // When the map is null, only a new dictionary is made here. The reward still gets its
            // key from the indexer write in UpdateMapReward below, which stores an empty value.
            if (thisBundle.rewardTable[_indexInTableList].rewardMap == null)
            {
                thisBundle.rewardTable[_indexInTableList].rewardMap = new Dictionary<string, string>();
            }
            else
            {
                thisBundle.rewardTable[_indexInTableList].rewardMap.Add(rewardToAdd, string.Empty);
            }

            GameObject itemObject = Instantiate(_itemForMapPrefab, _rewardMapContent) as GameObject;
            itemObject.GetComponent<ItemForMap>().Init(rewardToAdd, string.Empty, this, DeleteMapReward, UpdateMapReward);

            if (_listOfRewards == null)
            {
                _listOfRewards = new List<string>();
            }

            _listOfRewards.Add(rewardToAdd);

            UpdateMapReward(rewardToAdd, string.Empty);
            _listOfPossibleRewards.Remove(rewardToAdd);
            RefreshMapNewRewardDropdown();
        }
    }
    /// <summary>
    /// this function updates a bundle reward to the new value passed in
    /// </summary>
    /// <param name="itemToUpdate"></param>
    /// <param name="newValue"></param>
    public void UpdateMapReward(string itemToUpdate, string newValue)
    {
        // Each part between colons must pass EconomyEditor's int check. Empty parts are skipped,
        // so "" and "5:" are stored as given; for "5:x" the method calls itself with "0", and "0"
        // is stored instead.
        string[] checkValuesToBeInt = newValue.Split(':');

        foreach (string item in checkValuesToBeInt)
        {
            if (item == string.Empty)
                continue;

            if (!SingletonGameObject<EconomyEditor>.Instance.CheckIfIntWasEntered(item))
            {
                UpdateMapReward(itemToUpdate, "0");
                return;
            }
        }

        BundleDescriptor thisBundle = _parentBundle.GetBundleGroupReference();
        // The indexer adds the key when it is missing and overwrites it otherwise.
        thisBundle.rewardTable[_indexInTableList].rewardMap[itemToUpdate] = newValue;
    }
    /// <summary>
    /// this method deletes a reward on a portion of child1 of a bundle
    /// </summary>
    /// <param name="rewardName"></param>
    public void DeleteMapReward(string rewardName)
    {
        BundleDescriptor thisBundle = new BundleDescriptor();
        thisBundle = _parentBundle.GetBundleGroupReference();

        // A null map or an empty name is ignored.
        if (thisBundle.rewardTable[_indexInTableList].rewardMap != null && !string.IsNullOrEmpty(rewardName))
        {
            thisBundle.rewardTable[_indexInTableList].rewardMap.Remove(rewardName);

            // An emptied map becomes null, the same state DeleteMap leaves, and AddMapReward makes
            // a new dictionary when it finds null.
            if (thisBundle.rewardTable[_indexInTableList].rewardMap.Count == 0)
            {
                thisBundle.rewardTable[_indexInTableList].rewardMap = null;
            }

            // The name goes back to the possible list, so the dropdown offers it again.
            _listOfRewards.Remove(rewardName);
            _listOfPossibleRewards.Add(rewardName);
            RefreshMapNewRewardDropdown();
        }
    }
    /// <summary>
    /// this method totally removes tne reward from both the dropdown and the reward list on child1
    /// </summary>
    /// <param name="rewardName"></param>
    public override void TotallyRemoveReward(string rewardName)
    {
        // Used when a reward is removed altogether. A chosen reward is taken out of the list, the
        // bundle map and its row, and is not put back in the possible list. A reward that was only
        // possible is removed through RemovePossibleReward.
        if (_listOfRewards != null && _listOfRewards.Contains(rewardName))
        {
            _listOfRewards.Remove(rewardName);
            BundleDescriptor thisBundle = new BundleDescriptor();
            thisBundle = _parentBundle.GetBundleGroupReference();

            thisBundle.rewardTable[_indexInTableList].rewardMap.Remove(rewardName);

            if (thisBundle.rewardTable[_indexInTableList].rewardMap.Count == 0)
            {
                thisBundle.rewardTable[_indexInTableList].rewardMap = null;
            }

            foreach (Transform item in _rewardMapContent)
            {
                // Rows are matched by GameObject name, which ItemForMap.Init sets to the reward
                // name.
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
    /// this method takes in a string and searches the list of rewards for that item
    /// it then parses the int from the string containing the two numbers and passes both back in an array
    /// </summary>
    /// <param name="rewardToReturn"></param>
    /// <returns></returns>
    public int[] ReturnMapRewardValue(string rewardToReturn)
    {
        BundleDescriptor thisBundle = _parentBundle.GetBundleGroupReference();
        
        //this retrieves the whole value string
        string rewardRange = thisBundle.rewardTable[_indexInTableList].rewardMap[rewardToReturn];
        //this splits the whole reward range into two parts keeping the integers seperate
        //IE 15:20 >>>> 15, 20 
        string[] splitRewardRange = rewardRange.Split(':');

        //this just fills an array with the ints
        int[] rewardValue = new int[2];
        // Missing or empty parts stay 0: "7" gives [7, 0] and ":" gives [0, 0]. Any third part is
        // ignored.
        for (int i = 0; i < splitRewardRange.Length && i < rewardValue.Length; i++)
        {
            if (splitRewardRange[i] != string.Empty)
            {
                rewardValue[i] = int.Parse(splitRewardRange[i]);
            }
        }
        return rewardValue;
    }
    #endregion

    #region Other Reward Methods
    public void AddOther()
    {
        BundleDescriptor thisBundle = new BundleDescriptor();
        thisBundle = _parentBundle.GetBundleGroupReference();

        // Same list and index padding as AddMap, so either section can be opened first.
        if (thisBundle.rewardTable == null)
        {
            thisBundle.rewardTable = new List<RewardTable>();
        }
        while (thisBundle.rewardTable.Count - 1 < _indexInTableList)
        {
            thisBundle.rewardTable.Add(new RewardTable());
        }

        if (thisBundle.rewardTable[_indexInTableList].otherReward == null)
        {
            thisBundle.rewardTable[_indexInTableList].otherReward = new Dictionary<string, int>();
        }

        AddOtherButton.SetActive(false);
        OtherUiParent.SetActive(true);

        // Rebuilds the dropdown so it lists only unused other rewards.
        RefreshNewOtherRewardDropdown();
    }

    public void DeleteOther()
    {
        // Each row found is told to delete itself, and after that the whole dictionary is dropped.
        foreach (Transform item in _otherRewardContent)
        {
            if (item.GetComponent<ItemForList>())
            {
                item.GetComponent<ItemForList>().Delete();
            }
        }

        BundleDescriptor thisBundle = new BundleDescriptor();
        thisBundle = _parentBundle.GetBundleGroupReference();

        // Null marks the section as absent, which is also what DeleteOtherReward leaves when the
        // last item goes.
        thisBundle.rewardTable[_indexInTableList].otherReward = null;

        AddOtherButton.SetActive(true);
        OtherUiParent.SetActive(false);
    }

    public void AddOtherReward()
    {
        string newReward = _addOtherRewardDropdown.captionText.text;

        // Same caption check as AddMapReward, with "Add Other Reward" as the caption that adds
        // nothing.
        if (newReward == "Add Other Reward")
        {
            return;
        }
        else
        {
            BundleDescriptor thisBundle = new BundleDescriptor();
            thisBundle = _parentBundle.GetBundleGroupReference();

            // As in AddMapReward, a fresh dictionary gets the key from the indexer write in
            // UpdateOtherRewardValue below, with value 0.
            if (thisBundle.rewardTable[_indexInTableList].otherReward == null)
            {
                thisBundle.rewardTable[_indexInTableList].otherReward = new Dictionary<string, int>();
            }
            else
            {
                thisBundle.rewardTable[_indexInTableList].otherReward.Add(newReward, 0);
            }

            GameObject itemObject = Instantiate(_otherRewardItemPrefab, _otherRewardContent) as GameObject;
            itemObject.GetComponent<ItemForList>().Init(newReward, 0, DeleteOtherReward, UpdateOtherRewardValue);

            if (_listOfOtherRewards == null)
            {
                _listOfOtherRewards = new List<string>();
            }

            _listOfOtherRewards.Add(newReward);

            UpdateOtherRewardValue(newReward, 0);
            _listOfPossibleOtherRewards.Remove(newReward);
            RefreshNewOtherRewardDropdown();
        }
    }

    public void DeleteOtherReward(string itemName)
    {
        BundleDescriptor thisBundle = new BundleDescriptor();
        thisBundle = _parentBundle.GetBundleGroupReference();

        // Works like DeleteMapReward: a null dictionary or empty name does nothing, an emptied
        // dictionary becomes null, and the name returns to the possible list.
        if (thisBundle.rewardTable[_indexInTableList].otherReward != null && !string.IsNullOrEmpty(itemName))
        {
            thisBundle.rewardTable[_indexInTableList].otherReward.Remove(itemName);

            if (thisBundle.rewardTable[_indexInTableList].otherReward.Count == 0)
            {
                thisBundle.rewardTable[_indexInTableList].otherReward = null;
            }

            _listOfOtherRewards.Remove(itemName);
            _listOfPossibleOtherRewards.Add(itemName);
            RefreshNewOtherRewardDropdown();
        }
    }

    public void UpdateOtherRewardValue(string itemName, int newValue)
    {
        BundleDescriptor thisBundle = new BundleDescriptor();
        thisBundle = _parentBundle.GetBundleGroupReference();

        // Skipped when there is no dictionary or no name; otherwise the indexer adds or overwrites
        // the value.
        if (thisBundle.rewardTable[_indexInTableList].otherReward == null || string.IsNullOrEmpty(itemName))
        {
            return;
        }

        thisBundle.rewardTable[_indexInTableList].otherReward[itemName] = newValue;
    }
    #endregion

    public void UpdateWeightValue()
    {
        // A valid weight is parsed and stored. Otherwise the field is set to "0" and the method
        // runs again to store that value.
        if (SingletonGameObject<EconomyEditor>.Instance.CheckIfIntWasEntered((_weightInputField.text)))
        {
            int newWeightValue;
            int.TryParse(_weightInputField.text, out newWeightValue);

            BundleDescriptor thisBundle = _parentBundle.GetBundleGroupReference();

            // The table list is made and padded here too, so setting a weight first still has a
            // slot to write into.
            if (thisBundle.rewardTable == null)
            {
                thisBundle.rewardTable = new List<RewardTable>();
            }
            while (thisBundle.rewardTable.Count - 1 < _indexInTableList)
            {
                thisBundle.rewardTable.Add(new RewardTable());
            }

            thisBundle.rewardTable[_indexInTableList].weight = newWeightValue;
        }
        else
        {
            _weightInputField.text = "0";
            UpdateWeightValue();
        }
    }

    public void UpdateMapRewardValue(string itemToUpdate, string newValue)
    {
        BundleDescriptor thisBundle = _parentBundle.GetBundleGroupReference();

        // Writes the value without the int check that UpdateMapReward makes, and the map must
        // already exist.
        thisBundle.rewardTable[_indexInTableList].rewardMap[itemToUpdate] = newValue;
    }

    public void RefreshMapNewRewardDropdown()
    {
        // The base refresh rebuilds the map dropdown; moving MapUiParent last keeps the section
        // after its siblings in layout order.
        RefreshNewRewardDropdown();

        MapUiParent.transform.SetAsLastSibling();
    }

    public void RefreshNewOtherRewardDropdown()
    {
        // Before PassInfo the possible list is null and only the sibling order changes. Setting
        // value 0 selects the first option and resets the caption to it.
        if (_listOfPossibleOtherRewards != null)
        {
            _addOtherRewardDropdown.ClearOptions();
            _addOtherRewardDropdown.AddOptions(_listOfPossibleOtherRewards);
            _addOtherRewardDropdown.value = 0;
            _addOtherRewardDropdown.RefreshShownValue();
            _addOtherRewardDropdown.transform.SetAsLastSibling();
        }

        OtherUiParent.transform.SetAsLastSibling();
    }

    public void AssignMapIndex(int newIndex)
    {
        // Must follow any change in this entry's position in rewardTable, or later writes land in
        // another entry's slot.
        _indexInTableList = newIndex;
    }

    public void Delete()
    {
        // Only reports the index to the delete callback; unlike ItemForMap.Delete, it does not
        // destroy its own GameObject.
        _onDelete(_indexInTableList);
    }
}
