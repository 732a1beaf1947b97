/*
 * Lays out RectTransform children in a four-column grid anchored at the parent's top-left corner,
 * repeating the layout after each addition and each focus change. Init must run before AddItem,
 * because it creates the list. The focused item is moved to last sibling so it draws above the
 * others.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CharacterGrid : MonoBehaviour {

    [SerializeField]
    private Rect _padding;
    [SerializeField]
    private Vector2 _cellSize;
    [SerializeField]
    private Vector2 _spacing;

    private List<RectTransform> _items;
    /// <summary>
    /// Only set through SetFocusedItem, which accepts an item only if it is already in _items.
    /// </summary>
    private RectTransform _focusedItem;

    public void Init() {
        _items = new List<RectTransform>();
    }

    public void AddItem(RectTransform item) {
        _items.Add(item);
        item.SetParent(transform, false);
        LayoutItems();
    }

    /// <summary>
    /// Destroys the GameObjects as well as removing them from the list, so the grid owns the items
    /// it was given.
    /// </summary>
    public void Clear() {
        while(_items.Count > 0) {
            Destroy(_items[0].gameObject);
            _items.RemoveAt(0);
        }
    }

    public void SetFocusedItem(RectTransform focusedItem) {
        if(_items.Contains(focusedItem)) {
            _focusedItem = focusedItem;
            LayoutItems();        
        } else {
            Debug.LogWarning("can't focus an item that's not in the list!");
        }
    }

    public RectTransform GetItem(string characterName) {
        foreach(RectTransform item in _items) {
            CharacterListItem listItem = item.gameObject.GetComponent<CharacterListItem>();
            if (listItem != null && listItem.CharacterName == characterName) {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Columns are fixed at four, and spacing is added on top of padding at the outer edge. For
    /// example, with padding.x 10, spacing.x 5 and cell width 100, left is 15, and index 5 lands at
    /// row 1, col 1, x = 15 + 105 = 120.
    /// </summary>
    private void LayoutItems() {
        int numCols = 4;
        float left = _padding.x + _spacing.x;
        float top = -_padding.y - _spacing.y;
        for(int i = 0 ; i < _items.Count; ++i) {
            int row = i / numCols;
            int col = i % numCols;
            float x = left + col * (_cellSize.x + _spacing.x);
            float y = top - row * (_cellSize.y + _spacing.y);
            _items[i].sizeDelta = _cellSize;
            _items[i].anchorMin = new Vector2(0,1);
            _items[i].anchorMax = new Vector2(0,1);
            _items[i].anchoredPosition = new Vector2(x, y);
        }

        if(_focusedItem != null) {
            _focusedItem.SetAsLastSibling();
        }
    }

}
