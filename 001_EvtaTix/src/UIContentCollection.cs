/*
 * Defines the item entries used by a UI content collection, keyed by item id, and orders them for
 * display. The collection merges another collection's entries and its four prefab lists into its
 * own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ContentItemEntry : ContentEntry
{
    public string ItemID;
    public string ItemName;

    /// <summary>
    /// The item id serves as this entry's content key.
    /// </summary>
    public override string ContentKey { get { return ItemID; } }
}

[Serializable]
public class ItemEntry : ContentItemEntry, IComparable
{
    //add more as needed:
    public Sprite ItemSprite;
    public EvtaTix.Enumerations.AudioIdentifier AudioID;
    public EvtaTix.Enumerations.AudioIdentifier SecondaryAudioID;
    public GameObject Model;

    public bool IsHardCurrency
    {
        get { return ItemID.Equals(EvtaTix.Constants.Constants.HardCurrencyItemID); }
    }

    public bool IsBuildablePiece
    {
        // Both substrings must appear somewhere in the id, case-sensitively.
        get { return ItemID.Contains("BUILDABLE") && ItemID.Contains("PIECE"); }
    }

    public bool IsCharacterToken
    {
        get { return ItemID.Contains(EvtaTix.Constants.Constants.CharacterCardSuffix); }
    }

    /// <summary>
    /// A timed pre-level booster, held as a buff for a while.
    /// </summary>
    public bool IsPrelevelBooster
    {
        get { return EvtaTix.Match.Core.BoosterUtils.PreLevelBoostersCommodityIDs.Contains(ItemID); }
    }

    /// <summary>
    /// Unlimited lives, held as a buff for a while.
    /// </summary>
    public bool IsUnlimitedLives
    {
        get { return ItemID == EvtaTix.Match.Core.BoosterUtils.INFINITE_LIVES_ID; }
    }

    /// <summary>
    /// Puts hard currency first, then buildable pieces, and treats every other pair as equal; a
    /// null or non-ItemEntry argument also compares as 0. Example: hard currency against a
    /// buildable piece gives -1, and a plain item against a buildable piece gives 1.
    /// </summary>
    public int CompareTo(object obj)
    {
        ItemEntry e = obj as ItemEntry;
        if (e == null)
        {
            return 0;
        }

        if (IsHardCurrency && !e.IsHardCurrency)
        {
            return -1;
        }
        else if (e.IsHardCurrency && !IsHardCurrency)
        {
            return 1;
        }
        else if (IsBuildablePiece && !e.IsBuildablePiece)
        {
            return -1;
        }
        else if (!IsBuildablePiece && e.IsBuildablePiece)
        {
            return 1;
        }

        return 0;
    }
}

public class UIContentCollection : ContentCollection<ItemEntry>
{
    public List<PopupController> PopupPrefabs;
    public List<WidgetController> WidgetPrefabs;
    public List<ComponentController> ComponentPrefabs;
    public List<GameObject> GameObjectPrefabs;

    public UIContentCollection()
    {
    }

    /// <summary>
    /// Merges the base entries first, then appends each prefab list. Duplicates are kept, and all
    /// four lists on both collections must be non-null, since AddRange throws on a null argument.
    /// </summary>
    public void Merge(UIContentCollection collection)
    {
        base.Merge(collection);

        PopupPrefabs.AddRange(collection.PopupPrefabs);
        WidgetPrefabs.AddRange(collection.WidgetPrefabs);
        ComponentPrefabs.AddRange(collection.ComponentPrefabs);
        GameObjectPrefabs.AddRange(collection.GameObjectPrefabs);
    }

}
