using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One item of the inventory tab: its sprite, its name and how many the player holds.
/// </summary>
public class InventoryItemComponent : ComponentController
{
    [SerializeField] private Image _icon;
    [SerializeField] private Text _name;
    [SerializeField] private Text _count;

    public void Init(Sprite sprite, string itemName, int count)
    {
        _icon.sprite = sprite;
        _name.text = itemName;
        _count.text = count.ToString();

        Init();
    }
}
