/*
 * An outfit card in runner select shows progress in the owning character's token toward the
 * outfit's cost, and a single button that either buys or selects the outfit. UpdateStatus derives
 * _isAvailable and _isChosen from store balances, then SetSelected picks one of four looks, and
 * each look sets _isBuyMode, which decides what the button does. Selecting raises
 * CharacterOutfitUpdateEvent, which every outfit card, this one included, answers with
 * UpdateStatus.
 */
using UnityEngine;
using UnityEngine.UI;
using UIWidgets;
using EvtaTix.Match.Core;
using EvtaTix.Enumerations;
using EvtaTix.Constants;
using EvtaTix.Utilities;
using EvtaTix.Store;
using I2.Loc;

public class CharacterOutfitListItem : RunnerSelectUIItem {

    [SerializeField]
    private Text _selectText;
    [SerializeField]
    private Text _currencyAmountText;
    [SerializeField]
    private Text _unlockText;
    [SerializeField]
    private Image _currencyIcon;
    [SerializeField]
    private Button _selectButton;
    [SerializeField]
    private GameObject _selectedButton;
    [SerializeField]
    private UIWidgets.Progressbar _purchaseProgressBar;
    [SerializeField]
    private Text _progressBarText;
    [SerializeField]
    private Image[] _cardFanImages;

	[SerializeField]
	private GameObject _filledBar;

    /// <summary>
    /// _isBuyMode is set only by the state functions below and is read by SelectButton.
    /// </summary>
    private bool _isChosen;
    private bool _isBuyMode;
    /// <summary>
    /// The character owning this outfit, resolved in Setup; it feeds the token name and the
    /// selected-outfit lookups.
    /// </summary>
    private string _currentCharacterName;

    protected override void Awake() {
        base.Awake();
        Events.Instance.AddListener<CharacterOutfitUpdateEvent>(OnCharacterOutfitUpdate);
        _isChosen = false;
        this.Init();
    }

    public override void OnDestroy() {
        Events.Instance.RemoveListener<CharacterOutfitUpdateEvent>(OnCharacterOutfitUpdate);
        base.OnDestroy();
    }

    public override void Setup(string outfitName) {
        _title.text = string.Empty;

        // Resolved before the status calls below, since they look up the selected outfit by this
        // name.
        _currentCharacterName = SingletonGameObject<CharacterManager>.Instance.GetCharacterForOutfit(outfitName);
        base.Setup(outfitName);
        // Locking here does not hide an owned outfit, because SetSelected checks _isAvailable
        // before _isLocked.
        if (SingletonGameObject<CharacterManager>.Instance.GetContentAvailability(outfitName) == ContentState.Status.Unavailable) {
            _isLocked = true;
        }

        SetSelected(false);
        UpdateStatus();
    }

    /// <summary>
    /// In buy mode, it buys straight away when affordable and otherwise goes through the popup,
    /// whose callback retries the purchase. In select mode, it sets both the outfit and its
    /// character as selected and broadcasts the update.
    /// </summary>
    public void SelectButton() {
        if (_isBuyMode) {
            string bundleId = GameStoreUtils.GetBundleIdForOutfit(_name);
            var bundle = GameStoreData.Instance.GetBundleInfo(bundleId);
            if(bundle.CanAfford()) {
                PurchaseBundle(GameStoreUtils.GetBundleIdForOutfit(_name), GameStoreData.Instance.GetHardCurrencyBalance());
            }
            else {
                SingletonGameObject<UIManager>.Instance.OpenPopup<NotEnoughResourcesPopupController>().Init(bundleId, () => {
                        PurchaseBundle(GameStoreUtils.GetBundleIdForOutfit(_name), GameStoreData.Instance.GetHardCurrencyBalance());
                });
            }
        } else {
            SingletonGameObject<CharacterManager>.Instance.SetSelectedOutfit(_currentCharacterName, _name);
            SingletonGameObject<CharacterManager>.Instance.SetSelectedCharacter(_currentCharacterName);
            UpdateStatus();
            Events.Instance.Raise(new CharacterOutfitUpdateEvent());
        }
    }
        
    /// <summary>
    /// The active argument is passed to the base class only. The look is chosen from state: owned
    /// and currently selected, owned, purchasable (not locked), or locked.
    /// </summary>
    public override void SetSelected(bool active) {
        base.SetSelected(active);
        if (_isAvailable) {
            if(SingletonGameObject<CharacterManager>.Instance.GetSelectedOutfit(_currentCharacterName) == _name) {
                SetSelected();
            } else {
                SetSelectable();
            }
            SetProgressOwned();
        } else if (!_isLocked) {
            SetPurchaseable();
        } else {
            SetLocked();
        }
    }

    /// <summary>
    /// Flags are reset first, so an outfit no longer owned falls back to the purchase or locked
    /// look. Unowned outfits show token progress; for example, a balance of 4 against a cost of 12
    /// reads "4 / 12", and the fill image appears only when the balance is above zero.
    /// </summary>
    public override void UpdateStatus() {
        base.UpdateStatus();
        _isChosen = false;
        _isAvailable = false;
        if (GameStoreData.Instance.GetItemBalance(_name) > 0) {
            _isAvailable = true;
            _isChosen = SingletonGameObject<CharacterManager>.Instance.GetSelectedOutfit(_currentCharacterName) == _name;
        }

        SetSelected(_isChosen);
        string tokenName = GetTokenName();
        if (GameStoreData.Instance.GetItemBalance(_name) > 0) {
            SetProgressOwned();
        } else {
            int tokenBalance = GameStoreData.Instance.GetItemBalance(tokenName);
            int tokenCostMax = GetTokenCost(tokenName, _name);
            _purchaseProgressBar.Max = tokenCostMax;
            _purchaseProgressBar.Value = tokenBalance;
            _progressBarText.text = string.Format("{0} / {1}", tokenBalance, tokenCostMax);
            _purchaseProgressBar.FullBar.enabled = tokenBalance > 0;
            _purchaseProgressBar.Refresh();
        }
    }
    
    /// <summary>
    /// Returns the soft-currency amount from the outfit bundle, or 0 when there is no bundle or no
    /// such entry.
    /// </summary>
    private int GetOutfitCurrencyCost() {
        var bundleName = GameStoreUtils.GetBundleIdForOutfit(_name);
        var bundle = GameStoreData.Instance.GetBundleInfo(bundleName);
        if(bundle == null) {
            return 0;
        }
        int cost = 0;
        bundle.CostMap.TryGetValue(Constants.SoftCurrencyItemID, out cost);
        return cost;   
    }
        
    /// <summary>
    /// Defaults to 1, so the bar always has a non-zero max even when the bundle or its token entry
    /// is missing; a missing token entry also logs a warning.
    /// </summary>
    private int GetTokenCost(string token, string outfitName) {
        int cost = 1;
        string bundleName = GameStoreUtils.GetBundleIdForOutfit(outfitName);
        BundleInfo bundle = GameStoreData.Instance.GetBundleInfo(bundleName);
        if(bundle != null && bundle.CostMap != null) {
            if(!bundle.CostMap.ContainsKey(token)) {
                Debug.LogWarning("Cost map for " + bundleName + " doesn't contain " + token);
            } else {
                cost = bundle.CostMap[token];
            }
        }
        return cost;
    }

    private string GetTokenName() {
        return _currentCharacterName + "_TOKEN";
    }

    /// <summary>
    /// Same full-bar display as the character card: value 0 of max 1, fill image off, _filledBar
    /// object on.
    /// </summary>
    private void SetProgressOwned() {

        _purchaseProgressBar.Max = 1;
        _purchaseProgressBar.Value = 0;
        _purchaseProgressBar.Refresh();
        _progressBarText.text = ScriptLocalization.Get("UNLOCKED");

		_filledBar.SetActive(true);
        _purchaseProgressBar.FullBar.enabled = false;
    }


    // ui state functions

    private void SetSelected() {
        _selectedButton.SetActive(true);
        _selectButton.gameObject.SetActive(false);
    }

    private void SetSelectable() {
        _unlockText.enabled = false;
        _selectText.text = ScriptLocalization.Get("SELECT");
        _selectedButton.SetActive(false);
        _selectButton.gameObject.SetActive(true);

        _currencyIcon.enabled = false;
        _currencyAmountText.enabled = false;
        _selectText.enabled = true;
        _isBuyMode = false;
    }
	
    /// <summary>
    /// The only state that makes the button non-interactable.
    /// </summary>
    private void SetLocked() {
        _unlockText.enabled = false;
        _selectText.text = ScriptLocalization.Get("LOCKED");
        _selectedButton.SetActive(false);
        _selectButton.gameObject.SetActive(true);
        _selectButton.interactable = false;
        _currencyIcon.enabled = false;
        _currencyAmountText.enabled = false;
        _selectText.enabled = true;
        _isBuyMode = false;
    }

    /// <summary>
    /// The price and unlock text turn red when the bundle cannot be afforded and white otherwise.
    /// </summary>
    private void SetPurchaseable() {
        _selectedButton.SetActive(false);
        _selectButton.gameObject.SetActive(true);
        _isBuyMode = true;

        _currencyAmountText.enabled = true;
        _currencyAmountText.text = GetOutfitCurrencyCost().ToString();
        _currencyIcon.enabled = true;
        _unlockText.enabled = true;
        _selectText.enabled = false;

        string bundleId = GameStoreUtils.GetBundleIdForOutfit(_name);
        var bundle = GameStoreData.Instance.GetBundleInfo(bundleId);
        if (!bundle.CanAfford()) {
            _currencyAmountText.color = Color.red;
            _unlockText.color = Color.red;
        }
        else {
            _currencyAmountText.color = Color.white;
            _unlockText.color = Color.white;
        }
    }

    // ui methods
    private void OnCharacterOutfitUpdate(CharacterOutfitUpdateEvent ev) {
        UpdateStatus();
    }
}

/// <summary>
/// Carries no data; it only signals that the selected outfit changed.
/// </summary>
public class CharacterOutfitUpdateEvent : GameEvent {
    public CharacterOutfitUpdateEvent() {}
}
