/*
 * A full-screen IMGUI debug panel. It draws a black backdrop and a close button, then lists every
 * inventory item with its balance in the upper half and every store bundle ID in the lower half.
 * Both lists are rebuilt from GameStoreData on every OnGUI call. The panel destroys itself when
 * closed or when any player inventory update event arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using EvtaTix.Store;

public class StoreDebugUI : MonoBehaviour
{
    //UI Layout
    bool waitingForResult;
    Vector2 scrollPosition = Vector2.zero;
    Vector2 storeScrollPosition = Vector2.zero;
    int margin = 40;
    float buttonHeight = 50.0f;
    /// <summary>
    /// A one-pixel texture that DrawQuad recolours and stretches as the backdrop.
    /// </summary>
    Texture2D texture = new Texture2D(1, 1);
    
   	// Use this for initialization
    void Awake()
    {
        Events.Instance.AddListener<PlayerInventoryUpdatedEvent>(OnPlayerInventoryUpdated);
    }

    void OnDestroy() {
        Events.Instance.RemoveListener<PlayerInventoryUpdatedEvent>(OnPlayerInventoryUpdated);
    }
    
    void OnGUI()
    {
        DrawQuad(new Rect(0, 0, Screen.width, Screen.height), Color.black);
        // The button's size is set from the screen width and it sits in the top-right tenth.
        // Returning right after Destroy skips drawing the lists in that frame.
        if (GUI.Button(new Rect(Screen.width * 0.9f, 0, Screen.width * 0.1f, Screen.width * 0.06f), "CLOSE")) {
            Destroy(this.gameObject);
            return;
        }
        if (!waitingForResult) {
            RenderUserInventory();
            RenderStoreList();
        }
    }

    void RenderUserInventory() {
        List<InventoryItem> currItems = new List<InventoryItem>();

        List<string> allItemIds = GameStoreData.Instance.AllItemIds;
        foreach (string itemId in allItemIds) {
            InventoryItem currItem = GameStoreData.Instance.GetItem(itemId);
            currItems.Add(currItem);
        }

        GUI.Label(new Rect(margin, 0, Screen.width, margin), "User Inventory:");

        // One extra row of height lets the list scroll past the last button: 10 items at 50 give
        // 550.
        float innerScrollHeight = buttonHeight * (currItems.Count + 1); //add 1 for padding
        Rect scrollableArea = new Rect(margin, margin, Screen.width - margin, Screen.height / 2f - margin);
        Rect scrollableViewport = new Rect(0, 0, scrollableArea.width - margin, innerScrollHeight);
        scrollPosition = GUI.BeginScrollView(scrollableArea, scrollPosition, scrollableViewport);

        // Rows step by buttonHeight but buttons are one pixel shorter, which leaves a one-pixel
        // gap between them.
        Rect buttonRect = new Rect(0, 0, scrollableViewport.width, buttonHeight - 1); //add padding
        foreach (InventoryItem iitem in currItems)
        {
            string label = iitem.ItemId + " : " + iitem.Balance;
            // The click result is ignored, so these buttons only display information.
            GUI.Button(buttonRect, label);
            buttonRect.y += buttonHeight;
        }

        GUI.EndScrollView();
    }
    
    void RenderStoreList() {
        List<BundleInfo> bundleInfos = new List<BundleInfo>();

        List<string> allBundleIds = GameStoreData.Instance.AllBundleIds;
        foreach (string bundleId in allBundleIds) {
            BundleInfo currItem = GameStoreData.Instance.GetBundleInfo(bundleId);
            bundleInfos.Add(currItem);
        }

        // The bundle list sits in the lower half of the screen and has its own scroll position,
        // so it does not overlap the inventory list.
        GUI.Label(new Rect(margin, Screen.height / 2f, Screen.width, margin), "Store Bundles:");

        float innerScrollHeight = buttonHeight * (bundleInfos.Count + 1); //add 1 for padding
        Rect scrollableArea = new Rect(margin, Screen.height / 2f + margin, Screen.width - margin, Screen.height / 2f - margin);
        Rect scrollableViewport = new Rect(0, 0, scrollableArea.width - margin, innerScrollHeight);
        storeScrollPosition = GUI.BeginScrollView(scrollableArea, storeScrollPosition, scrollableViewport);

        Rect buttonRect = new Rect(0, 0, scrollableViewport.width, buttonHeight - 1); //add padding
        foreach (BundleInfo iitem in bundleInfos)
        {
            string label = iitem.BundleId;
            GUI.Button(buttonRect, label);
            buttonRect.y += buttonHeight;
        }

        GUI.EndScrollView();
    }

    void DrawQuad(Rect position, Color color) {
        texture.SetPixel(0, 0, color);
        texture.Apply();
        // Assigning to the shared skin's box style also changes the background of later GUI.Box
        // calls that use this skin.
        GUI.skin.box.normal.background = texture;
        GUI.Box(position, GUIContent.none);
    }

    /// <summary>
    /// Any inventory change closes the panel.
    /// </summary>
    void OnPlayerInventoryUpdated(PlayerInventoryUpdatedEvent inventoryEvent) {
        waitingForResult = false;
        Destroy(this.gameObject);
    }
}
