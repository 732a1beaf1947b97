/*
 * Sets the header of the enclosing SocialPanelController to match the chosen tab, starting on
 * Scrapbook in Init. Scrapbook shows the current region's name, and Inventory shows localized text
 * keyed by the enum member's name.
 */
using I2.Loc;
using System;

/// <summary>
/// Panel for showing scrapbook locations
/// </summary>
public class InventoryPanelWidget : WidgetController
{
    private enum InventoryPanelTabs
    {
        Scrapbook,
        Inventory
    }

    public override InteractableUIElement Init()
    {
        SetTabContent(InventoryPanelTabs.Scrapbook);

        return base.Init();
    }

    public void OnTabClick(SocialPanelTabIconButton button)
    {
        // Enum.Parse throws unless TabName exactly matches a member name, case included.
        SetTabContent((InventoryPanelTabs)Enum.Parse(typeof(InventoryPanelTabs), button.TabName));
    }

    private void SetTabContent(InventoryPanelTabs inventoryPanelTabs)
    {
        if (inventoryPanelTabs == InventoryPanelTabs.Inventory)
        {
            SetHeader(ScriptLocalization.Get(Enum.GetName(typeof(InventoryPanelTabs), inventoryPanelTabs)));
        }
        else if (inventoryPanelTabs == InventoryPanelTabs.Scrapbook)
        {
            SetHeader(SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.Name);
        }
    }

    public void SetHeader(string headerText)
    {
        gameObject.GetComponentInParent<SocialPanelController>().HeaderText.text = headerText;
    }
}
