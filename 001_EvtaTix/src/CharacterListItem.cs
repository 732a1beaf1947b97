/*
 * A runner-select card for one character shows progress toward unlocking the character or its next
 * outfit, together with buy, select, selected and details buttons. Setup wires two event
 * listeners, which OnDestroy removes. Opening a card's detail panel raises
 * CharacterListItemSelectedEvent so every other card closes its own. Equipping either buys the
 * character bundle or selects the character and raises CharacterSelectedEvent, on which every card
 * re-runs UpdateStatus. The event classes used for this traffic are declared at the end.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using EvtaTix.Constants;
using EvtaTix.Store;
using EvtaTix.Utilities;
using I2.Loc;

public class CharacterListItem : RunnerSelectUIItem {

    public string CharacterName { get; private set; }

    [SerializeField]
    private Image Icon;
    [SerializeField]
    private UIWidgets.Progressbar _progressBar;
    [SerializeField]
    private Image _runnerCardImage;
    [SerializeField]
    private Image _detailRunnerCardImage;
    [SerializeField]
    private Text _progressBarText;
    [SerializeField]
    private GameObject _filledBar;
    [SerializeField]
    private GameObject _highlightFrame;
    [SerializeField]
    private GameObject _highlightGlow;

    [SerializeField]
    private GameObject _normalBacking;
    [SerializeField]
    private GameObject _detailBacking;
    [SerializeField]
    private GameObject _comingSoonBacking;

    [SerializeField]
    private Image _buyButtonIcon;
    [SerializeField]
    private Text _buyButtonTitle;
    [SerializeField]
    private Text _buyButtonAmount;

    [SerializeField]
    private Button _buyButton;
    [SerializeField]
    private Button _selectButton;
    [SerializeField]
    private Button _selectedButton;
    [SerializeField]
    private Button _detailsButton;
    [SerializeField]
    private GameObject _lockedPurchaseButton;

    [SerializeField]
    private GameObject _fullsizeBuyText;

    [SerializeField]
    private Animator _animator;
    /// <summary>
    /// One-shot flag: SuppressNextCharacterSelectCheck sets it so the next OnPressedEquip skips the
    /// level gate, and OnPressedEquip clears it once the gate has been passed.
    /// </summary>
    private bool _suppressCharacterSelectCheck;

    /// <summary>
    /// Character name plus the card suffix; its balance is the progress shown on the bar and
    /// decides whether an unaffordable locked character shows a hard-currency price.
    /// </summary>
    private string CharacterToken { get;set; }
    /// <summary>
    /// Remembered so Refresh can redraw the same item's progress.
    /// </summary>
    private string _rewardedItemId;

    // superclass methods

    public override void Setup(string characterName) {
        // CharacterName must be set before SetCurrentItem runs, because SetCurrentItem and
        // GetNextMilestoneCost read balances and bundles by CharacterName.
        CharacterToken = characterName + EvtaTix.Constants.Constants.CharacterCardSuffix;
        CharacterName = characterName;

        SetCurrentItem(CharacterToken);

        _title.text = ScriptLocalization.Get(characterName + "_FIRST");

        base.Setup(characterName);
        Events.Instance.AddListener<CharacterSelectedEvent>(OnCharacterSelected);
        Events.Instance.AddListener<CharacterListItemSelectedEvent>(OnCharacterListItemSelected);

        RegisterInteractableElements(_buyButton, _selectButton, _selectedButton, _detailsButton);

        Init();
    }

    public override void OnDestroy() {
        Events.Instance.RemoveListener<CharacterSelectedEvent>(OnCharacterSelected);
        Events.Instance.RemoveListener<CharacterListItemSelectedEvent>(OnCharacterListItemSelected);
        base.OnDestroy();
    }

    private void OnCharacterListItemSelected(CharacterListItemSelectedEvent ev) {
        // Cards are matched by name, so the card that raised the event keeps its details open
        // while all the others close theirs.
        if(CharacterName != ev.Item.CharacterName) {
            SetDetailsActive(false);
        }
    }

    /// <summary>
    /// The Touch animation fires only when opening; closing just hides the backing.
    /// </summary>
    protected void SetDetailsActive(bool isActive) {
        if (isActive) {
            _animator.SetTrigger("Touch");
        }
        _detailBacking.SetActive(isActive);        
    }

    /// <summary>
    /// Fills the progress bar for the given item. With the character locked, a cost of 10 and a
    /// balance of 3, the bar reads 3 of 10 and the text "3 / 10". With the character owned, or no
    /// milestone left (cost -1), it shows a full bar labelled with the localized UNLOCKED text.
    /// </summary>
    private void SetCurrentItem(string itemId) {
        _rewardedItemId = itemId;
        _runnerCardImage.sprite = ContentManager.Instance.GetSprite(itemId);
        _detailRunnerCardImage.sprite = _runnerCardImage.sprite;
        var isPurchased = GameStoreData.Instance.GetItemBalance(CharacterName) > 0;
        var balance = GameStoreData.Instance.GetItemBalance(itemId);
        var cost = GetNextMilestoneCost(itemId);
        // when there is a next milestone, display the progress towards it
        if(cost > 0) {
            // if the character is not unlocked, show progress to the unlock cost
            if(!isPurchased) {
                _progressBar.Max = cost;
                _progressBar.Value = balance;
                _progressBar.Refresh();
                _progressBarText.text = string.Format("{0} / {1}", balance, cost);
            } else {
                ShowTotalCountBar(balance, ScriptLocalization.Get("UNLOCKED"));
            }
        } else {
            ShowTotalCountBar(balance, ScriptLocalization.Get("UNLOCKED"));
        }
    }

    /// <summary>
    /// Draws a full-looking bar without a real ratio: value 0 of max 1 with the FullBar image
    /// hidden, and the separate _filledBar object shown instead. The count appears only when no
    /// override text is passed.
    /// </summary>
    private void ShowTotalCountBar(int count, string textOverride = null) {
        _progressBar.Value = 0;
        _progressBar.Max = 1;
        _progressBar.Refresh();
        _progressBar.FullBar.enabled = false;
        _filledBar.SetActive(true);

        if (string.IsNullOrEmpty(textOverride)) {
            _progressBarText.text = count.ToString();
        } else {
            _progressBarText.text = textOverride;
        }    
    }

    /// <summary>
    /// Two cases. While the character is unowned, the cost comes from the CharacterName "_PACK"
    /// bundle's CostMap for itemId. Once it is owned, the cost is the lowest itemId cost among
    /// outfits not yet owned; for example, outfits costing 30 and 20 with the 20 one owned give 30.
    /// Returns -1 when nothing applies.
    /// </summary>
    private int GetNextMilestoneCost(string itemId) {
        // if the base character is locked, grab the default cost from the outfit pack
        if (GameStoreData.Instance.GetItemBalance(CharacterName) == 0) {
            var bundleInfo = GameStoreData.Instance.GetBundleInfo(CharacterName + "_PACK");
            if (bundleInfo == null || !bundleInfo.CostMap.ContainsKey(itemId)) {
                return -1;
            }
            return bundleInfo.CostMap[itemId];
        }
        // find smallest required cost among the outfits of this character
        // ignore outfits already unlocked
        var outfits = SingletonGameObject<CharacterManager>.Instance.GetOutfits(CharacterName);
        int cost = int.MaxValue;
        foreach(var outfit in outfits) {
            if (GameStoreData.Instance.GetItemBalance(outfit) == 0) {
                string outfitBundle = GameStoreUtils.GetBundleIdForOutfit(outfit);
                BundleInfo info = GameStoreData.Instance.GetBundleInfo(outfitBundle);
                if(info != null && info.CostMap.ContainsKey(itemId) && info.CostMap[itemId] < cost) {
                    cost = info.CostMap[itemId];
                }
            }
        }
        // if all outfits are unlocked, cost will still be int.MaxValue
        if (cost != int.MaxValue) {
            return cost;
        }
        return -1;
    }

    // game listeners

    private void OnCharacterSelected(CharacterSelectedEvent ev) {
        UpdateStatus();
    }

    /// <summary>
    /// Toggles the detail panel; locked cards ignore taps. The event is raised before opening so
    /// the other cards close first.
    /// </summary>
    public void OnPressedPortrait() {
        if(!_isLocked) {

            SingletonGameObject<EvtaTix.Match.Core.AudioManager>.Instance.PlaySound(EvtaTix.Enumerations.AudioIdentifier.TAP_BUTTON);
            if (!_detailBacking.activeSelf)
            {
                Events.Instance.Raise(new CharacterListItemSelectedEvent(this, true));
                SetDetailsActive(true);
            }
            else {
                SetDetailsActive(false);
            }
        }
    }

    /// <summary>
    /// Marks the card locked so portrait taps do nothing, and swaps in the coming-soon backing.
    /// </summary>
    public void DisplayComingSoon() {
        this.Init();
        _isLocked = true;
        _normalBacking.SetActive(false);
        _detailBacking.SetActive(false);
        _comingSoonBacking.SetActive(true);       
    }

    /// <summary>
    /// Builds a remote bundle URL for each available outfit (lowercased name), makes sure they are
    /// present locally, then loads their character data. Only after both steps does it raise the
    /// select event with PreviewOnly false. A failed download only logs.
    /// </summary>
    public void OnPressedDetails() {
        List<string> outfitNames = SingletonGameObject<CharacterManager>.Instance.GetAvailableOutfits(CharacterName);
        List<string> bundlesToLoad = new List<string>();
        for (int i = 0; i < outfitNames.Count; i++) {
            bundlesToLoad.Add(SingletonGameObject<CharacterManager>.Instance.GetRemoteCharacterBundleUrl(outfitNames[i].ToLower()));
        }
        SingletonGameObject<DownloadManager>.Instance.AssertContentAvailableLocally(bundlesToLoad,ScriptLocalization.Get("OUTFITS"), () => {
            // get all character data payloads for downloaded content so we can process for screen
            CharacterContentManager.Instance.LoadAllDataForCharacters(outfitNames, () => {
                Events.Instance.Raise(new CharacterListItemSelectedEvent(this, false));
            });
        }, () =>
        {
            EvtaTix.Utilities.DebugLog.LogError("Unable to load character bundle for - " + CharacterName);
        });
    }

    public void OnPressedEquip() {
 
        // If the highest completed level is below the character-select threshold, a popup shows
        // and equipping stops. When no level is completed, highestLevel is null and the gate does
        // not block.
        var highestLevel = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.GetHighestCompletedLevel();
        if (!_suppressCharacterSelectCheck && highestLevel != null && highestLevel.LevelId < Constants.LevelIdUnlocksCharacterSelect)
        {
            SingletonGameObject<UIManager>.Instance.OpenPopup<MessagePopupController>().Init("Runner_Select_KeepGuy", "Okay");
            return;
        }
        _suppressCharacterSelectCheck = false;
        
        string bundleId = GameStoreUtils.GetBundleIdForOutfit(CharacterName);
        // An unowned character is bought rather than selected: straight away if the bundle is
        // affordable, otherwise through the not-enough-resources popup, whose callback retries the
        // same purchase.
        if(GameStoreData.Instance.GetItemBalance(CharacterName) == 0) {
            var bundle = GameStoreData.Instance.GetBundleInfo(bundleId);
            if(bundle.CanAfford()) {
                PurchaseBundle(GameStoreUtils.GetBundleIdForOutfit(CharacterName), GameStoreData.Instance.GetHardCurrencyBalance());
            }
            else {
                SingletonGameObject<UIManager>.Instance.OpenPopup<NotEnoughResourcesPopupController>().Init(bundleId, () => {
                    PurchaseBundle(GameStoreUtils.GetBundleIdForOutfit(CharacterName), GameStoreData.Instance.GetHardCurrencyBalance());
                });
            }
        } else {
            // Owned: select it, redraw this card, tell every card through the event, then close
            // the details.
            SingletonGameObject<CharacterManager>.Instance.SetSelectedCharacter(CharacterName);
            UpdateStatus();
            Events.Instance.Raise(new CharacterSelectedEvent(CharacterName));
            SetDetailsActive(false);
        }
    }

    /// <summary>
    /// The details button appears only for owned characters. If the store item exists and its
    /// content is not Unavailable, an owned card shows select or selected plus the highlight. A
    /// locked card shows one of three buy states: full-size buy text when affordable; the missing
    /// hard-currency amount when unaffordable but the token balance is above zero; otherwise the
    /// locked purchase button. Anything else is marked locked and coming soon.
    /// </summary>
    public override void UpdateStatus() {
        base.UpdateStatus();
        var isUnlocked = GameStoreData.Instance.GetItemBalance(CharacterName) > 0;
        _detailsButton.gameObject.SetActive(isUnlocked);
        ContentState.Status availability = SingletonGameObject<CharacterManager>.Instance.GetContentAvailability(CharacterName);
        if (GameStoreData.Instance.ItemExists(CharacterName) && availability != ContentState.Status.Unavailable) {
            if(isUnlocked) {
                _isAvailable = true;
                _buyButtonIcon.transform.parent.gameObject.SetActive(false);
                if(SingletonGameObject<CharacterManager>.Instance.GetSelectedCharacter() == CharacterName) {
                    _selectedButton.gameObject.SetActive(true);
                    _selectButton.gameObject.SetActive(false);
                } else {
                    _selectedButton.gameObject.SetActive(false);
                    _selectButton.gameObject.SetActive(true);
                }
                // Refresh also re-runs SetCurrentItem, so the progress bar follows the new status.
                Refresh();

                var outfit = SingletonGameObject<CharacterManager>.Instance.GetCurrentOutfit();
                var character = SingletonGameObject<CharacterManager>.Instance.GetCharacterForOutfit(outfit);
                // The highlight follows the character owning the current outfit, which is checked
                // separately from the selected-character test above.
                if(character.Equals(CharacterName)) {
                    SetHighlight(true);
                } else {
                    SetHighlight(false);
                }
            } else {
                string bundleId = GameStoreUtils.GetBundleIdForOutfit(CharacterName);

                var bundle = GameStoreData.Instance.GetBundleInfo(bundleId);
                _selectButton.gameObject.SetActive(false);
                _buyButtonIcon.transform.parent.gameObject.SetActive(true);
                _lockedPurchaseButton.SetActive(false);

                if (bundle.CanAfford()) {
                    _buyButtonIcon.gameObject.SetActive(false);
                    _buyButtonAmount.text = string.Empty;
                    _buyButtonTitle.gameObject.SetActive(false);
                    _fullsizeBuyText.gameObject.SetActive(true);
                }
                else {
                    var tokenUnlocked = GameStoreData.Instance.GetItemBalance(CharacterToken) > 0;
                    if(tokenUnlocked) {
                        _buyButtonTitle.gameObject.SetActive(true);
                        _fullsizeBuyText.gameObject.SetActive(false);
                        _buyButtonIcon.sprite = ContentManager.Instance.GetSprite(Constants.HardCurrencyItemID);
                        _buyButtonAmount.text = GameStoreData.Instance.GetMissingHardCurrencyCost(bundleId).ToString();
                    } else {
                        _buyButtonIcon.transform.parent.gameObject.SetActive(false);
                        _lockedPurchaseButton.SetActive(true);
                    }
                }
            }
        } else {
            _isLocked = true;
            SetNotPurchasable();
        }
    }

     // used where we can't unlock the character
    public void SetNotPurchasable() {
            _filledBar.SetActive(false);   
            _progressBarText.text = I2.Loc.ScriptLocalization.Get("Coming_Soon");
    }

    /// <summary>
    /// Tinting halves the RGB channels of the card image while keeping it opaque.
    /// </summary>
    protected void SetTinted(bool isTinted) {
        if (isTinted) {
            _runnerCardImage.color = new Color(0.5f, 0.5f, 0.5f, 1);
        } else {
            _runnerCardImage.color = Color.white;
        }
    }
       
    public void SetHighlight(bool isHighlighted) {
        _highlightFrame.SetActive(isHighlighted);
        _highlightGlow.SetActive(isHighlighted);
    }

    /// <summary>
    /// Redraws progress with the remembered item id before the base refresh runs.
    /// </summary>
    public override void Refresh() {
        SetCurrentItem(_rewardedItemId);
        base.Refresh();
    }

    /// <summary>
    /// After the base purchase handling, notifies the map HUD that a character was bought at the
    /// campsite.
    /// </summary>
    protected override void PurchaseSuccess() {
        base.PurchaseSuccess();
        Events.Instance.Raise(new MapHUDEvent() { EventType = MapHUDEvent.Type.CAMPSITE_CHARACTER_BUY_SUCCESS });
    }

    #region Tour

    /// <summary>
    /// These accessors expose button transforms so the tour can point at them.
    /// </summary>
    public Transform GetSelectButtonTransform() {
        return _selectButton.gameObject.transform;
    }

    public Transform GetBuyButtonTransform() {
        return _buyButton.gameObject.transform;
    }

    public Transform GetDetailsButtonTransform() {
        return _detailsButton.gameObject.transform;
    }

    public void SuppressNextCharacterSelectCheck() {
        _suppressCharacterSelectCheck = true;
    }

    #endregion
}

/// <summary>
/// PreviewOnly is true when raised from a portrait tap and false once detail data has finished
/// loading in OnPressedDetails.
/// </summary>
public class CharacterListItemSelectedEvent : GameEvent {
    public CharacterListItem Item;
    public bool PreviewOnly;

    public CharacterListItemSelectedEvent(CharacterListItem item, bool preview) {
        Item = item;
        PreviewOnly = preview;
    }
}

/// <summary>
/// Raised after a character is equipped; every CharacterListItem answers it with UpdateStatus.
/// </summary>
public class CharacterSelectedEvent : GameEvent {
    public string Character { get; private set; }

    public CharacterSelectedEvent(string character){
        Character = character;
    }
}

public class NewCharacterConfirmedEvent : GameEvent {
    public string Character { get; private set; }

    public NewCharacterConfirmedEvent(string character) {
        Character = character;
    }
}
