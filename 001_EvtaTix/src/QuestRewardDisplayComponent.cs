using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One reward of a quest, as its item's sprite and amount.
/// </summary>
public class QuestRewardDisplayComponent : ComponentController
{
    [SerializeField] private Image _icon;
    [SerializeField] private Text _amount;

    public void Init(Sprite sprite, int amount)
    {
        _icon.sprite = sprite;
        _amount.text = amount.ToString();
    }
}
