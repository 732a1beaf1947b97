/*
 * Sets the sprite shown by a reward icon image.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardIconControl : MonoBehaviour
{
    [SerializeField]
    private Image _icon;

    public void Init(Sprite icon)
    {
        _icon.sprite = icon;
    }
}
