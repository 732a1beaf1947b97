/*
 * Fills a bundle item entry with a sprite and a preformatted count string; both Init calls reach
 * ComponentController's empty hook.
 */
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class BundleItemDisplayComponent : ComponentController
{
    [SerializeField] private Image _item;
    [SerializeField] private Text _count;

    public void Init(Sprite sprite, string count)
    {
        Init();
        _item.sprite = sprite;
        _count.text = count;

        base.Init();
    }
}
