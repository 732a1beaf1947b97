/*
 * Base for rows in the runner selection list, covering portrait, selection and lock visuals plus
 * bundle purchases. Awake gives each item its own copy of the grayscale material. Setup stores the
 * name, loads a portrait and calls the UpdateStatus hook, which subclasses override. SetSelected
 * applies lock styling from _isLocked and the border from its argument. PurchaseBundle disables
 * interaction, checks connectivity and requests the purchase, and the success or failure handler
 * turns interaction back on.
 */
using I2.Loc;
using EvtaTix;
using EvtaTix.CharacterData;
using EvtaTix.Constants;
using EvtaTix.ContentManagement;
using EvtaTix.Store;
using EvtaTix.Utilities;
using EvtaTix.TransactionServer;
using System;
using UnityEngine;
using UnityEngine.UI;

public class RunnerSelectUIItem : InteractableUIElement
{
    [SerializeField] protected Text _title;
    /// <summary>
    /// _isLocked decides SetSelected's grayscale and lock styling; Awake clears both flags.
    /// </summary>
    protected bool _isAvailable;
    protected string _name;
    protected bool _isLocked;

    [SerializeField] Image _border;
    [SerializeField] Image _lock;
    [SerializeField] Material _grayScaleMat;
    [SerializeField] Image _characterImage;
    [SerializeField] Sprite _borderNormal;
    [SerializeField] Sprite _borderSelected;
    private Material _thisGrayscaleMat;

    protected virtual void Awake()
    {
        _isAvailable = false;
        _isLocked = false;
        // A per-item copy means the locked portrait uses material properties copied from
        // _grayScaleMat without sharing that asset instance.
        _thisGrayscaleMat = new Material(_grayScaleMat.shader);
        _thisGrayscaleMat.CopyPropertiesFromMaterial(_grayScaleMat);
    }

    private Sprite GetSprite(string characterSprite, string fallbackSprite)
    {
        // A null portrait for the name falls back to the given placeholder sprite from
        // ContentManager.
        Sprite sprite = CharacterContentManager.Instance.GetPortrait(characterSprite);
        if (sprite == null)
        {
            sprite = ContentManager.Instance.GetSprite(fallbackSprite);
        }

        return sprite;
    }

    public virtual void Setup(string itemName)
    {
        _name = itemName;

        if (_characterImage != null)
        {
            // Names containing _OUTFIT get the outfit placeholder, and all others get the portrait
            // one.
            if (!itemName.Contains("_OUTFIT"))
            {
                _characterImage.sprite = GetSprite(itemName, "CHARACTER_PORTRAIT_PLACEHOLDER");
            }
            else
            {
                _characterImage.sprite = GetSprite(itemName, "CHARACTER_OUTFIT_PLACEHOLDER");
            }
        }

        UpdateStatus();
    }

    public virtual void SetSelected(bool active)
    {
        // Whether or not the item is visible, the grayscale and lock state should not be changed.
        if (!_isLocked)
        {
            // Item is available for selection
            if (_characterImage != null)
            {
                _characterImage.color = Color.white;
                _characterImage.material = null;
            }

            if (_lock != null)
            {
                _lock.enabled = false;
            }
        }
        else if (_isLocked)
        {
            // Item is NOT available for selection
            if (_characterImage != null)
            {
                _characterImage.color = Color.gray;
                _characterImage.material = _thisGrayscaleMat;
            }

            if (_border != null)
            {
                _border.sprite = _borderNormal;
            }

            if (_lock != null)
            {
                _lock.enabled = true;
            }
        }

        // The item's visual state should not be changed any way if it does NOT have a border
        if (_border != null)
        {
            // The border follows active even for a locked item, overriding the normal sprite set
            // above.
            if (active)
            {
                _border.sprite = _borderSelected;
            }
            else if (!active)
            {
                _border.sprite = _borderNormal;
            }
        }
    }

    public virtual void UpdateStatus()
    {
    }

    protected void PurchaseBundle(string bundleId, int maxHardCurrency)
    {
        // When the bundle can't be afforded within maxHardCurrency, the low-funds store popup
        // opens instead of any request.
        if (GameStoreData.Instance.CanAffordBundle(bundleId, maxHardCurrency))
        {
            // Interaction stays off while the request is pending; the second
            // AssertInternetReachability callback, the success handler and the failure handler
            // each turn it back on.
            SetInteractablesEnabled(false);
            SingletonGameObject<GameDataTransactionManager>.Instance.AssertInternetReachability(new Action(() => 
            {
                SingletonGameObject<PlayerPersistenceManager>.Instance.RequestBuyCharacterBundle(bundleId, maxHardCurrency, PurchaseSuccess, PurchaseFailure);    
            }), new Action(() => 
            {
                SetInteractablesEnabled(true);
            }));
        }
        else
        {
            SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>(null, false).Init("lowfunds_runner", true, null);
        } 
    }

    protected virtual void PurchaseSuccess()
    {
        // Redraws before re-enabling, so an override such as CharacterPowerListItem.UpdateStatus
        // shows the newly owned item.
        UpdateStatus();        
        SetInteractablesEnabled(true);
    }

    protected virtual void PurchaseFailure()
    {
        DebugLog.LogError("Unable to complete purchase!");   
        SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>(null, false).Init(ScriptLocalization.Get("UI_Purchase_Error"), ScriptLocalization.Get("Okay"), null);
        SetInteractablesEnabled(true);
    }
}
