/*
 * Editor row for one inventory item and its tags. The item's tag list is stored by reference in
 * EconomyEditor's itemTags under the item name, and _unusedInventoryTags feeds a dropdown whose
 * index 0 is an "Add Tag" placeholder. Adding a tag moves it from the unused list to the item's
 * list and spawns a TagButton whose callback is DeleteTag, and deleting moves it back. An item
 * whose name contains PIECE or TOKEN is tied to the exchange-rate panel: creating one refreshes
 * the panel so the item can be given a rate, and deleting one removes its rate.
 */
using EconomyEditorSpace;
using EvtaTix.Store;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Item : MonoBehaviour
{
    string _itemName;
    List<string> _itemInventoryTags;
    List<string> _unusedInventoryTags;

    [SerializeField]
    Text _itemNameText;
    [SerializeField]
    GameObject _tagButton;
    [SerializeField]
    GameObject _addTagGameObject;
    [SerializeField]
    Transform _contentTransform;

    /// <summary>
    /// For a new item, every Tag name starts out unused, and the empty tag list is registered in
    /// itemTags before the panel refresh, which reads the itemTags keys.
    /// </summary>
    public virtual void PassInfo(string itemName)
    {
        _itemName = itemName;
        _itemNameText.text = _itemName;
        _itemInventoryTags = new List<string>();
        _unusedInventoryTags = new List<string>();

        string[] tagNames = Enum.GetNames(typeof(InventoryItem.Tag));
        foreach (string name in tagNames)
        {
            _unusedInventoryTags.Add(name);
        }
        _unusedInventoryTags.Insert(0, "Add Tag");

        RefreshNewTagDropdown();
        UpdateEditorEconomyData();

        if (itemName.Contains("PIECE") || itemName.Contains("TOKEN"))
        {
            EconomyEditor.Instance.ExchangeRatePanelRef.RefreshItems();
        }
    }

    /// <summary>
    /// For an item loaded from data, one button is spawned per existing tag, and the unused list is
    /// fullTagList minus those tags; it is copied first so fullTagList itself stays unchanged.
    /// </summary>
    public virtual void PassInfo(KeyValuePair<string, List<string>> itemInfo, List<string> fullTagList)
    {
        _itemName = itemInfo.Key;
        _itemInventoryTags = itemInfo.Value;
        List<string> workingTagList = new List<string>(fullTagList);

        _itemNameText.text = _itemName;

        foreach (string tag in _itemInventoryTags)
        {
            GameObject spawn = GameObject.Instantiate(_tagButton, _contentTransform) as GameObject;
            spawn.gameObject.name = tag;
            spawn.transform.GetChild(0).GetComponent<Text>().text = tag;
            spawn.GetComponent<TagButton>().Init(DeleteTag);

            workingTagList.Remove(tag);
        }
        _unusedInventoryTags = workingTagList;

        _unusedInventoryTags.Insert(0, "Add Tag");

        RefreshNewTagDropdown();
    }

    public void AddTag()
    {
        // The dropdown was filled from _unusedInventoryTags, so its value indexes that same list
        // and value 0 is the placeholder.
        string newTag = _unusedInventoryTags[_addTagGameObject.GetComponent<Dropdown>().value];

        if (newTag == "Add Tag")
        {
            return;
        }

        _itemInventoryTags.Add(newTag);

        GameObject spawn = GameObject.Instantiate(_tagButton, _contentTransform) as GameObject;
        spawn.gameObject.name = newTag;
        spawn.transform.GetChild(0).GetComponent<Text>().text = newTag;
        spawn.GetComponent<TagButton>().Init(DeleteTag);

        _unusedInventoryTags.Remove(newTag);

        RefreshNewTagDropdown();

        UpdateEditorEconomyData();
    }

    /// <summary>
    /// Unlike the parameterless AddTag, this takes the tag from the caller without checking for the
    /// placeholder or for the tag being unused.
    /// </summary>
    public void AddTag(string tagName)
    {
        _itemInventoryTags.Add(tagName);

        GameObject spawn = GameObject.Instantiate(_tagButton, _contentTransform) as GameObject;
        spawn.gameObject.name = tagName;
        spawn.transform.GetChild(0).GetComponent<Text>().text = tagName;
        spawn.GetComponent<TagButton>().Init(DeleteTag);

        _unusedInventoryTags.Remove(tagName);

        RefreshNewTagDropdown();

        UpdateEditorEconomyData();
    }

    void RefreshNewTagDropdown()
    {
        _addTagGameObject.GetComponent<Dropdown>().ClearOptions();
        _addTagGameObject.GetComponent<Dropdown>().AddOptions(_unusedInventoryTags);
        _addTagGameObject.GetComponent<Dropdown>().value = 0;
        _addTagGameObject.GetComponent<Dropdown>().RefreshShownValue();
        // Moves the dropdown to the last position among its parent's children.
        _addTagGameObject.transform.SetAsLastSibling();
    }

    public void DeleteTag(string tagToRemove)
    {
        _itemInventoryTags.Remove(tagToRemove);
        // A removed tag goes to the end of the dropdown list, not back to its earlier position.
        _unusedInventoryTags.Add(tagToRemove);
        RefreshNewTagDropdown();

        UpdateEditorEconomyData();
    }

    public void DeleteItem()
    {
        EconomyEditor.Instance.EditorEconomyData.itemTags.Remove(_itemName);

        // An empty itemTags becomes null, matching the null check in UpdateEditorEconomyData.
        if(EconomyEditor.Instance.EditorEconomyData.itemTags.Count < 1)
        {
            EconomyEditor.Instance.EditorEconomyData.itemTags = null;
        }

        // Each Bundle component found in the scene drops this item.
        Bundle[] bundles = FindObjectsOfType<Bundle>();

        foreach(Bundle bundle in bundles)
        {
            bundle.RemoveItem(_itemName);
        }

        // This runs after the itemTags removal, so the panel's refreshes no longer offer this
        // item.
        if (_itemName.Contains("PIECE") || _itemName.Contains("TOKEN"))
        {
            EconomyEditor.Instance.ExchangeRatePanelRef.TotallyRemoveExchangeRate(_itemName);
        }

        Destroy(gameObject);
    }

    void UpdateEditorEconomyData()
    {
        if (EconomyEditor.Instance.EditorEconomyData.itemTags != null)
        {
            if (EconomyEditor.Instance.EditorEconomyData.itemTags.ContainsKey(_itemName))
            {
                EconomyEditor.Instance.EditorEconomyData.itemTags.Remove(_itemName);
                // The list is stored by reference, so later Add and Remove calls on
                // _itemInventoryTags change itemTags directly; this method mainly makes sure the
                // key exists.
                EconomyEditor.Instance.EditorEconomyData.itemTags.Add(_itemName, _itemInventoryTags);
            }
            else
            {
                EconomyEditor.Instance.EditorEconomyData.itemTags.Add(_itemName, _itemInventoryTags);
            }
        }
        else
        {
            EconomyEditor.Instance.EditorEconomyData.itemTags = new Dictionary<string, List<string>>();
            EconomyEditor.Instance.EditorEconomyData.itemTags.Add(_itemName, _itemInventoryTags);
        }
    }
}
