using System.Collections.Generic;
using EconomyEditorSpace;
using UnityEngine;

//Instantiates reward tables as children of the content node in the ScrollRect
//Controls the Add button on the reward tables.
public class RewardTableScript : MonoBehaviour
{
    //The content node of the reward tables
    [SerializeField]
    private Transform _rewardTableContent;
    //a list of all the reward tables as prefabs
    private List<GameObject> _listOfRewardTables;

    /// <summary>
    /// This is a copy of the possible rewards, so later changes never affect the caller's list.
    /// </summary>
    public List<string> PossibleRewards;

    //The reward table prefab
    [SerializeField]
    protected GameObject _itemForTablePrefab;

    //The bundle group script of the BundleGroup that the reward table as a whole is on.
    private Bundle _parentBundle;

    public virtual void PassInfo(List<string> possibleRewards, Bundle parentBundle, List<RewardTable> rewardTableList)
    {
        _parentBundle = parentBundle;

        _listOfRewardTables = new List<GameObject>();
        PossibleRewards=new List<string>();

        if (possibleRewards != null)
        {
            foreach (string item in possibleRewards)
            {
                PossibleRewards.Add(item);
            }
        }
        
        //this creates the reward tables on the popup based on what is given
        if (rewardTableList != null)
        {
            for (int i = 0; i < rewardTableList.Count; ++i)
            {
                GameObject newTable = Instantiate(_itemForTablePrefab, _rewardTableContent) as GameObject;
                _listOfRewardTables.Add(newTable);
                // Each table is given its position i in the list. DeleteTable reassigns these
                // positions so they keep matching the indices in the descriptor list.
                newTable.GetComponent<ItemForRewardTable>().PassInfo(possibleRewards, _parentBundle, rewardTableList[i].rewardMap, rewardTableList[i].otherReward, rewardTableList[i].weight, this, i, DeleteTable);
            }
        }
    }

    //makes a reward table onto the UI
    public void AddTableEntry()
    {
        BundleDescriptor parentDescriptor = new BundleDescriptor();

        parentDescriptor = _parentBundle.GetBundleGroupReference();

        // Only the empty list is created here; adding an entry to it is left to the table item.
        if (parentDescriptor.rewardTable == null)
        {
            parentDescriptor.rewardTable = new List<RewardTable>();
        }


        //create new item for the map based on the reward table & initialize it
        GameObject newTable = Instantiate(_itemForTablePrefab, _rewardTableContent) as GameObject;
        _listOfRewardTables.Add(newTable);
        // The new table's index is its position at the end of the UI list. This stays in step with
        // the descriptor list only while both lists hold the same number of entries.
        newTable.GetComponent<ItemForRewardTable>().PassInfo(_parentBundle, this, (_listOfRewardTables.Count - 1), DeleteTable);
    }

    //passes a newly available item on to every reward table
    public void AddNewPossibleItem(string newItem)
    {
        if (_listOfRewardTables == null)
        { return; }
        foreach (GameObject item in _listOfRewardTables)
        {
            item.GetComponent<ItemForRewardTable>().AddPossibleReward(newItem);
        }
    }

    public void DeleteTable(int indexOfTable)
    {
        BundleDescriptor parentDescriptor = new BundleDescriptor();

        parentDescriptor = _parentBundle.GetBundleGroupReference();

        if (parentDescriptor.rewardTable != null)
        {
            // An index past the end of the descriptor list is ignored. In that case neither list
            // changes, but the reindexing below still runs.
            if (indexOfTable <= parentDescriptor.rewardTable.Count - 1)
            {
                parentDescriptor.rewardTable.RemoveAt(indexOfTable);
                // Both lists are changed at the same index so that the UI entries stay lined up
                // with the descriptor entries.
                Destroy(_listOfRewardTables[indexOfTable]);
                _listOfRewardTables.RemoveAt(indexOfTable);
            }

            // An empty table list is stored as null, following the same rule as the reward
            // dictionaries.
            if (parentDescriptor.rewardTable.Count < 1)
            {
                parentDescriptor.rewardTable = null;
            }

            // Each remaining table is renumbered after removal. For example, deleting index 1 of
            // three tables moves the old index 2 to index 1.
            for (int i = 0; i < _listOfRewardTables.Count; ++i)
            {
                _listOfRewardTables[i].GetComponent<ItemForRewardTable>().AssignMapIndex(i);
            }
        }
    }
    public void TotallyRemoveReward(string rewardName)
    {
        if (_listOfRewardTables == null)
        { return; }
        foreach (GameObject item in _listOfRewardTables)
        {
            item.GetComponent<ItemForRewardTable>().TotallyRemoveReward(rewardName);
        }
    }

    public virtual void NullifySelf()
    {
        if (_listOfRewardTables != null)
        {
            foreach (GameObject item in _listOfRewardTables)
            {
                item.GetComponent<ItemForRewardTable>().NullifySelf();
                Destroy(item);
            }

            _listOfRewardTables = null;

            // This hides the content's parent, so the whole scroll view is hidden and not just the
            // content node.
            _rewardTableContent.transform.parent.gameObject.SetActive(false);
        }
    }
}
