/*
 * Renders one character ability as a row in the runner selection list and handles equipping or
 * buying it. Setup fills the localized texts and the booster icon, subscribes to
 * CharacterPowerUpdatedEvent and draws the row, and OnDestroy unsubscribes. UpdateStatus picks one
 * of four looks for the row: selected, selectable, purchasable or locked. OnPressedEquip buys the
 * bundle through the inherited PurchaseBundle, possibly through a not-enough-resources popup, or
 * selects the power and raises the event so that subscribed rows redraw.
 */
using I2.Loc;
using EvtaTix;
using EvtaTix.Constants;
using EvtaTix.Store;
using EvtaTix.UI;
using EvtaTix.Utilities;
using System;
using UnityEngine;
using UnityEngine.UI;

public class CharacterPowerListItem : RunnerSelectUIItem
{
    [SerializeField] Text _description;
    [SerializeField] Image _icon;
    [SerializeField] Text _buyButtonAmount;
    [SerializeField] Image _buyButtonIcon;
    [SerializeField] Text _buyButtonTitle;
    [SerializeField] GameObject _selectButton;
    [SerializeField] Image _selectedButton;
    [SerializeField] Text _selectText;
    [SerializeField] Text _selectedButtonText;

    /// <summary>
    /// _abilityItem is the ability enum's name, used both as the store item id and as the prefix of
    /// its localization keys.
    /// </summary>
    private string _character;
    private string _abilityItem;
    private CharacterAbility _characterAbility;

    public void Setup(CharacterAbility characterAbility, string character)
    {
        _abilityItem = characterAbility.ToString();
        _characterAbility = characterAbility;
        _character = character;

        // When passive powerups are enabled the description key gains a suffix, so an ability
        // named X reads X_DESCRIPTION_PASSIVE instead of X_DESCRIPTION.
        string passive = SingletonGameObject<CharacterManager>.Instance.IsPassivePowerupEnabled ? "_PASSIVE" : string.Empty;
        _title.text = ScriptLocalization.Get(_abilityItem + "_NAME");
        _description.text = ScriptLocalization.Get(_abilityItem + "_DESCRIPTION" + passive);
        string boosterType = SingletonGameObject<CharacterManager>.Instance.GetBoosterTypeForAbility(characterAbility).ToString();
        _icon.sprite = ContentManager.Instance.GetSprite(boosterType);

        // Any row that equips a power raises this event, so every row, this one included, redraws
        // its selection state.
        Events.Instance.AddListener<CharacterPowerUpdatedEvent>(OnCharacterPowerUpdated);

        UpdateStatus();
        Init();
    }

    public override void OnDestroy()
    {
        Events.Instance.RemoveListener<CharacterPowerUpdatedEvent>(OnCharacterPowerUpdated);
        base.OnDestroy();
    }

    private void OnCharacterPowerUpdated(CharacterPowerUpdatedEvent ev)
    {
        UpdateStatus();
    }

    public override void UpdateStatus()
    {
        if (SingletonGameObject<CharacterManager>.Instance.GetSelectedPower(_character) == _characterAbility)
        {
            _selectedButton.gameObject.SetActive(true);
            _selectButton.gameObject.SetActive(false);
        }
        else
        {
            _selectedButton.gameObject.SetActive(false);
            _selectButton.SetActive(true);

            // The power counts as usable without buying if its item balance is above zero, if it
            // is the character's default power, or if power debug mode is on.
            if (GameStoreData.Instance.GetItemBalance(_abilityItem) > 0 || SingletonGameObject<CharacterManager>.Instance.GetDefaultCharacterPower(_character) == _characterAbility || SingletonGameObject<CharacterManager>.Instance.PowerDebugMode)
            {
                _selectText.gameObject.SetActive(true);

                _buyButtonAmount.gameObject.SetActive(false);
                _buyButtonIcon.gameObject.SetActive(false);
                _buyButtonTitle.gameObject.SetActive(false);
            }
            else
            {
                _selectText.gameObject.SetActive(false);

                //We don't own the item, does the user have access to buy it?
                string availabilityKey = _abilityItem.Replace("CHARACTER_ABILITY_", Constants.CharacterAbilityPurchaseGatePrefix);
                if (GameStoreData.Instance.GetItemBalance(availabilityKey) > 0)
                {
                    string bundleId = GameStoreUtils.GetBundleIdForOutfit(_abilityItem);

                    BundleInfo bundle = GameStoreData.Instance.GetBundleInfo(bundleId);

                    string iconKey;
                    string cost;
                    GetDisplayCost(bundle, out iconKey, out cost);

                    _buyButtonIcon.sprite = ContentManager.Instance.GetSprite(iconKey);
                    _buyButtonAmount.text = cost;

                    _buyButtonAmount.gameObject.SetActive(true);
                    _buyButtonIcon.gameObject.SetActive(true);
                    _buyButtonTitle.gameObject.SetActive(true);

                    // The locked branch below dims this same image to half alpha, so the
                    // purchasable look restores full white.
                    _selectedButton.color = Color.white;
                    _buyButtonIcon.transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    // Locked: the selected-button image is reused, dimmed and labelled LOCKED, and
                    // the buy cluster is hidden through the icon's parent object.
                    _selectButton.SetActive(false);
                    _selectedButton.gameObject.SetActive(true);

                    Color c = _selectedButton.color;
                    c.a = 0.5f;
                    _selectedButton.color = c;
                    _selectedButtonText.text = ScriptLocalization.Get("LOCKED");

                    _buyButtonIcon.transform.parent.gameObject.SetActive(false);
                }
            }
        }
        base.UpdateStatus();
    }

    private void GetDisplayCost(BundleInfo bundle, out string iconKey, out string cost)
    {
        string displayCostKey = string.Empty;
        foreach (string costKey in bundle.CostMap.Keys)
        {
            //Skip over the availability key
            if (costKey.Contains(Constants.CharacterAbilityPurchaseGatePrefix))
            {
                continue;
            }
            displayCostKey = costKey;
            break;
        }

        iconKey = displayCostKey;
        cost = bundle.CostMap[displayCostKey].ToString();
    }    

    public void OnPressedEquip()
    {
        string pack = GameStoreUtils.GetBundleIdForCharacterPower(_abilityItem);
        BundleInfo bundle = GameStoreData.Instance.GetBundleInfo(pack);
        if (GameStoreData.Instance.GetItemBalance(_abilityItem) == 0 && SingletonGameObject<CharacterManager>.Instance.GetDefaultCharacterPower(_character) != _characterAbility && !SingletonGameObject<CharacterManager>.Instance.PowerDebugMode)
        {
            if (bundle.CanAfford(0))
            {
                PurchaseBundle(pack, 0);
            }
            else
            {
                // The missing hard currency amount becomes the spending cap when the popup's
                // action retries the purchase.
                int cost = GameStoreData.Instance.GetMissingHardCurrencyCost(pack);
                SingletonGameObject<UIManager>.Instance.OpenPopup<NotEnoughResourcesPopupController>(null, false).Init(pack, new Action(() => 
                {
                    PurchaseBundle(pack, cost);
                }));
            }
        }
        else
        {
            // Stores the power and makes its character the selected one, redraws this row, then
            // notifies the other rows.
            SingletonGameObject<CharacterManager>.Instance.SetSelectedPower(_character, _characterAbility);
            SingletonGameObject<CharacterManager>.Instance.SetSelectedCharacter(_character);

            UpdateStatus();
            Events.Instance.Raise(new CharacterPowerUpdatedEvent());
        }
    }
}
