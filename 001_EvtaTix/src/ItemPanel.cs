/*
 * Creates item rows from the name input, upper-casing each name, and passes the new names to the
 * rest of the editor. MakeNewItem spawns one item and calls RefreshCostAndReward with its name on
 * every Bundle. MakeNewBuildableItem spawns an item and its piece, each with fixed tags, then adds
 * an exchange rate for the piece. It also builds a bundle that links the two, through the first
 * buildable BundlePanel found.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EconomyEditorSpace;

public class ItemPanel : MonoBehaviour
{
    [SerializeField] GameObject _itemPrefab;

    [SerializeField] InputField _itemNameInput;

    [SerializeField] Button _itemAddButton;

    [SerializeField] InputField _regionNumberInput;

    [SerializeField] Button _buildableItemAddButton;

    [SerializeField] Transform _layoutParent;

    public void MakeNewItem()
    {
        if(string.IsNullOrEmpty(_itemNameInput.text))
        {
            return;
        }
        GameObject itemObject = Instantiate(_itemPrefab, transform) as GameObject;
        itemObject.GetComponent<Item>().PassInfo(_itemNameInput.text.ToUpper());

        // FindObjectsOfType returns only active Bundles, so inactive ones are not refreshed.
        Bundle[] allBundles = FindObjectsOfType<Bundle>();
        foreach (Bundle item in allBundles)
        {
            item.RefreshCostAndReward(_itemNameInput.text.ToUpper());
        }
        _itemNameInput.text = string.Empty;
        SetNewItemUiToLast();
    }

    /// <summary>
    /// by setting the region number a buildable item will be spawned together with its piece
    /// </summary>
    public void MakeNewBuildableItem()
    {
        int regionNumber;

        // Both inputs are needed; a region that does not parse as an int cancels the whole action.
        if (string.IsNullOrEmpty(_itemNameInput.text) || !int.TryParse(_regionNumberInput.text, out regionNumber))
        {
            return;
        }

        // building the item's name structure
        string itemName = "BUILDABLE_" + regionNumber + "_" + _itemNameInput.text.ToUpper();

        // Spawning the Normal item
        GameObject itemObject = Instantiate(_itemPrefab, transform) as GameObject;
        // For region 3 and "lamp", the item is "BUILDABLE_3_LAMP", the piece
        // "BUILDABLE_3_LAMP_PIECE" and the bundle "BUILDABLE_3_LAMP_BUNDLE".
        itemObject.GetComponent<Item>().PassInfo(itemName);

        // tagging the normal item
        itemObject.GetComponent<Item>().AddTag("TRANSACTION_REWARD");
        itemObject.GetComponent<Item>().AddTag("BUILDABLE");

        // Building the string for the piece
        string pieceName = itemName;
        pieceName += "_PIECE";

        // spawning the piece
        itemObject = Instantiate(_itemPrefab, transform) as GameObject;
        itemObject.GetComponent<Item>().PassInfo(pieceName);

        // tagging the piece
        itemObject.GetComponent<Item>().AddTag("LEVEL_REWARD");
        itemObject.GetComponent<Item>().AddTag("TRANSACTION_REWARD");
        itemObject.GetComponent<Item>().AddTag("TRANSACTION_COST");
        itemObject.GetComponent<Item>().AddTag("DISPLAYABLE");
        itemObject.GetComponent<Item>().AddTag("CHEST_REWARD");
        SetNewItemUiToLast();

        // The dictionary is made before SpawnBuildableRate runs, so that call finds it present.
        if (SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.exchangeRates == null)
        {
            SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.exchangeRates = new Dictionary<string, int>();
        }
        SingletonGameObject<EconomyEditor>.Instance.ExchangeRatePanelRef.SpawnBuildableRate(pieceName);

        if (SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.buildableBundles == null)
        {
            SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.buildableBundles = new Dictionary<string, EconomyEditorSpace.BundleDescriptor>();
        }
        BundlePanel[] allBundlePanels = FindObjectsOfType<BundlePanel>();

        // Only the first panel whose BundleType is "BUILDABLE" gets the bundle, and none is made
        // when no such panel exists. The piece name goes in rList and the item name in cList.
        foreach (BundlePanel item in allBundlePanels)
        {
            if(item.BundleType != "BUILDABLE")
            {
                continue;
            }
            item.NewBundleNameInput.text = itemName + "_BUNDLE";

            List<string> rList = new List<string>();
            rList.Add(pieceName);

            List<string> cList = new List<string>();
            cList.Add(itemName);

            item.AddBundleWithCostAndReward(rList, cList);
            break;
        }

        // The region input keeps its value; only the name is cleared.
        _itemNameInput.text = string.Empty;
    }

    public void SetNewItemUiToLast()
    {
        _layoutParent.SetAsLastSibling();
    }
}
