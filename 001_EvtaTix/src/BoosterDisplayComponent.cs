using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A reward item in a popup's list: its icon and count.
/// </summary>
public class BoosterDisplayComponent : ComponentController
{
    [SerializeField] private Image _icon = null;
    [SerializeField] private Text _countLabel = null;

    public int Count { get; private set; }

    public void Init(Sprite icon, int count)
    {
        Count = count;
        if (_icon != null)
        {
            _icon.sprite = icon;
        }
        if (_countLabel != null)
        {
            _countLabel.text = count.ToString();
        }
        Init();
    }
}
