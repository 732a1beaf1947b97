using System.Collections.Generic;
using EvtaTix.Store;

/// <summary>
/// Which inventory items carry which display tags (displayable, character, vehicle, chest reward),
/// as the store data registers them.
/// </summary>
public class DisplayInventoryManager
{
    private readonly Dictionary<InventoryItem.Tag, List<string>> _itemsByTag = new Dictionary<InventoryItem.Tag, List<string>>();

    public void RegisterItemsWithTag(InventoryItem.Tag tag, List<string> itemIds)
    {
        _itemsByTag[tag] = new List<string>(itemIds);
    }

    public List<string> GetItemsWithTag(InventoryItem.Tag tag)
    {
        List<string> itemIds;
        return _itemsByTag.TryGetValue(tag, out itemIds) ? itemIds : new List<string>();
    }

    public bool ItemHasTag(string itemId, InventoryItem.Tag tag)
    {
        return GetItemsWithTag(tag).Contains(itemId);
    }
}
