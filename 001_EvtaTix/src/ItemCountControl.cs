/*
 * Shows an item's icon, a localized label and an amount. It can also count that amount up by a
 * given increment with a short tween. AnimateCount uses the amounts that Init stores.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemCountControl : MonoBehaviour
{
    [SerializeField]
    private Image _icon;
    [SerializeField]
    private Text _nameText;
    [SerializeField]
    private GameObject _amount;
    [SerializeField]
    private Text _amountText;
    [SerializeField]
    public CanvasGroup CanvasGroup;
    public Animator controller;
    private int _startAmount;
    private int _countAmount;

    [SerializeField]
    private float _countUpTime = 0.5f;
    
    public virtual void Init(ItemEntry itemData, int amount, int countAmount = 0)
    {
        if(itemData != null)
        {
            if(_icon != null)
            {
                _icon.sprite = itemData.ItemSprite;
            }
            if(_nameText != null)
            {              
                _nameText.text = Pantheon.LocalizationManager.GetString("Reward_You_Have");
            }
            if(_amountText != null)
            {
                _amountText.text = amount.ToString();
            }
            
            // The amounts are only stored when itemData is non-null; otherwise earlier values
            // stay.
            _startAmount = amount;
            _countAmount = countAmount;
        }
    }

    public void AnimateCount()
    {
        // With no increment or no label there is nothing to animate.
        if(_countAmount == 0 || _amountText == null)
        {
            return;
        }

        // Tweens from start to start + count over _countUpTime and truncates each step to an int.
        // For example, start 5 and count 10 shows 5 up through 15.
        LeanTween.value(gameObject, (float value) =>
        {
            if(_amountText != null)
            {
                _amountText.text = ((int)value).ToString();
            }
        }, (float)_startAmount, (float)_startAmount + (float)_countAmount, _countUpTime);

    }
}
