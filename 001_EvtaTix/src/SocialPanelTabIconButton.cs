using UnityEngine;

/// <summary>
/// A tab button of a panel; its TabName is the tab's enum name, which the panel's click handler
/// parses (SocialPanelController.OnTabClick, InventoryPanelWidget.OnTabClick).
/// </summary>
public class SocialPanelTabIconButton : MonoBehaviour
{
    public string TabName;
}
