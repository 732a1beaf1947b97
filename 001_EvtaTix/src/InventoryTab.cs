/*
 * Shows the player's displayable items across two grids, one page at a time, with a
 * "current/total" indicator. Start picks the per-grid capacity from the canvas aspect ratio,
 * collects the item ids, computes the page count and shows page 1. Next and previous presses
 * rebuild the grids by clearing them and adding one InventoryItemComponent per item.
 */
using UnityEngine;
using UnityEngine.UI;
using EvtaTix.Store;
using System.Collections.Generic;
using I2.Loc;

public class InventoryTab : InteractableUIElement
{
    [SerializeField]
    private GridLayoutGroup _topGrid;
    [SerializeField]
    private GridLayoutGroup _bottomGrid;
    [SerializeField]
    private Text _pageIndicator;


    private int _currentPage = 0;
    /// <summary>
    /// Worked example: capacity 24 and 49 items give (47 + 49) / 48 = 2.0, so 2 pages.
    /// </summary>
    private int _pages = 0;
    private int _totalCount = 0;
    private List<string> _displayable;

    /// <summary>
    /// Stays 24 for aspect ratios the switch in Start does not list. One page holds twice this
    /// number.
    /// </summary>
    private int MAX_DISPLAYABLE_PER_PANEL = 24;

    private void Start()
    {
        switch (SingletonGameObject<GameCanvas>.Instance.Ratio)
        {
            case AspectRatio.NineBySixteen: MAX_DISPLAYABLE_PER_PANEL = 40; break;
            case AspectRatio.TenBySixteen: MAX_DISPLAYABLE_PER_PANEL = 40; break;
            case AspectRatio.ThreeByFour: MAX_DISPLAYABLE_PER_PANEL = 36; break;
            case AspectRatio.NineByEightteenAndHalf: MAX_DISPLAYABLE_PER_PANEL = 44; break;
        }

        // The capacity must be set first, because the page count and the first page both depend on
        // it.
        base.Init();

        // get the displayable items
        _displayable = GetDisplayable();

        // total number of displayable inventory to display
        _totalCount = _displayable.Count;

        // 2 windows of items * the number of per window / total item count = how many pages of displayable inventory items.
        _pages = (int)System.Math.Round((2.0f * MAX_DISPLAYABLE_PER_PANEL -1.0f + _totalCount) / (2.0f * MAX_DISPLAYABLE_PER_PANEL));

        // first page
        InitInventoryTab(1);
    }

    /// <summary>
    /// Keeps ids tagged DISPLAYABLE that exist in the store and have a positive balance. It drops
    /// repeats and keeps the manager's order.
    /// </summary>
    private List<string> GetDisplayable()
    {
        List<string> itemTags = new List<string>();
        foreach (string displayableItemId in SingletonGameObject<GameManager>.Instance.DisplayInventoryManager.GetItemsWithTag(InventoryItem.Tag.DISPLAYABLE))
        {
            if (!GameStoreData.Instance.ItemExists(displayableItemId))
            {
                continue;
            }

            if (GameStoreData.Instance.GetItemBalance(displayableItemId) <= 0)
            {
                continue;
            }

            if (itemTags.Contains(displayableItemId))
            {
                continue;
            }

            itemTags.Add(displayableItemId);
        }

        return itemTags;
    }

    private void SetPage()
    {
        if (null != _pageIndicator)
        {
            // For example, "1/2" on the first of two pages.
            _pageIndicator.text = _currentPage + "/" + _pages;
        }
    }

    /// <summary>
    /// Page is 1-based. With capacity 24, page 2 starts at index (2 - 1) * 48 = 48, and the loop
    /// stops at 96 or at the total count, whichever is smaller.
    /// </summary>
    private void InitInventoryTab(int page)
    {
        ClearInventory();
        // Counts the items placed on this page. The first capacity's worth go to the top grid and
        // the rest to the bottom.
        int counter = 0;

        _currentPage = page;
        SetPage();

        // starting point in our total count of displayable items based on what the current page is
        int pageStart = (int)System.Math.Round((page - 1.0f) * 2 * MAX_DISPLAYABLE_PER_PANEL);

        // The loop covers two panels' worth, filling the top grid first and then the bottom grid.
        for (int i = pageStart; i < System.Math.Min(pageStart + 2 * MAX_DISPLAYABLE_PER_PANEL, _totalCount); i++)
        {
            string name = _displayable[i];
            string nameLookupKey = name;
            // Ability ids look up their localized name with a "_NAME" suffix, while the sprite and
            // balance lookups still use the raw id.
            if (name.Contains("CHARACTER_ABILITY"))
            {
                nameLookupKey += "_NAME";
            }

            if (counter < MAX_DISPLAYABLE_PER_PANEL)
            {
                SingletonGameObject<UIManager>.Instance.AddComponent<InventoryItemComponent>(_topGrid.gameObject).Init(
                ContentManager.Instance.GetSprite(name),
                ScriptLocalization.Get(nameLookupKey),
                GameStoreData.Instance.GetItemBalance(name)
                );
                counter++;
            }
            else if(counter >= MAX_DISPLAYABLE_PER_PANEL && counter < 2 * MAX_DISPLAYABLE_PER_PANEL)
            {
                SingletonGameObject<UIManager>.Instance.AddComponent<InventoryItemComponent>(_bottomGrid.gameObject).Init(
                ContentManager.Instance.GetSprite(name),
                ScriptLocalization.Get(nameLookupKey),
                GameStoreData.Instance.GetItemBalance(name)
                );
                counter++;
            }
        }
    }

    /// <summary>
    /// Unity's Destroy takes effect at the end of the frame, so the old children stay under the
    /// grids while the new ones are added.
    /// </summary>
    private void ClearInventory()
    {
        foreach (Transform child in _topGrid.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (Transform child in _bottomGrid.transform)
        {
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Integer division gives the zero-based page of an item index: 50 / 48 = 1 with capacity 24.
    /// </summary>
    private int CurrentPage(int value)
    {
        return value / (2 * MAX_DISPLAYABLE_PER_PANEL);
    }

    public override void OnDestroy()
    {
        ClearInventory();

        _displayable = null;

        base.OnDestroy();
    }

    public void OnPressedNextPage()
    {
        int nextPage = this._currentPage + 1;

        // Pages run from 1 to _pages, so a press past either end does nothing.
        if (nextPage <= _pages)
        {
            InitInventoryTab(nextPage);
        }
    }

    public void OnPressedPrevPage()
    {
        int prevPage = this._currentPage - 1;

        if (prevPage > 0)
        {
            InitInventoryTab(prevPage);
        }
    }
}
