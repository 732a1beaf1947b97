/*
 * Fills one stat comparison row from a content item: its icon, localized name, and old and new
 * values, hiding the arrow and the new value when the stat did not change; if statId is not found,
 * nothing is set.
 */
using Pantheon;
using UnityEngine;
using UnityEngine.UI;

public class IdleRunnerStatControl : MonoBehaviour
{
    [SerializeField]
    private Image _icon;
    [SerializeField]
    private Text _statText;
    [SerializeField]
    private Text _oldValue;
    [SerializeField]
    private GameObject _arrow;
    [SerializeField]
    private Text _newValue;
    
    public void Init(string statId, int oldValue, int newValue)
    {
        var item = ContentManager.Instance.GetItem(statId);
        
        if (item != null)
        {
            _icon.sprite = item.ItemSprite;
            
            var aspectFiller = _icon.GetComponent<AspectRatioFitter>();
            if (aspectFiller != null)
            {
                // Matches the fitter to the sprite's shape, so a 128 by 64 sprite gives 2.
                aspectFiller.aspectRatio = item.ItemSprite.rect.width / item.ItemSprite.rect.height;
            }
            
            _statText.text = Pantheon.LocalizationManager.GetString(item.ItemName);
            _oldValue.text = oldValue.ToString();
            _newValue.text = newValue.ToString();

            if (oldValue == newValue)
            {
                _arrow.SetActive(false);
                _newValue.gameObject.SetActive(false);
            }
        }
        
    }
}
