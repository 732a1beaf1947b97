/*
 * Shows the cost, reward amount and currency balance for one booster pack and runs its purchase.
 * Init(BoosterType) stores the booster and subscribes to rewarded-ad events. For the single
 * breaker with its rewarded video enabled, it also adds an ad widget. It then calls the
 * parameterless Init, which registers the buy and close buttons and calls Refresh. Buying goes
 * straight to the persistence request when affordable, otherwise through a store popup that
 * reports back via the StorePopupEventHandler methods. The popup closes on a successful purchase
 * or when a rewarded ad is shown.
 */
using EvtaTix;
using EvtaTix.Ads;
using EvtaTix.Analytics;
using EvtaTix.Analytics.Message;
using EvtaTix.Constants;
using EvtaTix.Match.Core;
using EvtaTix.Store;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles interactions with the booster purchase popup
/// </summary>
public class BoosterPurchasePopupController : PopupController, StorePopupEventHandler
{
    [SerializeField]
    private Text _bodyText;

    [SerializeField]
    private Text _userCurrencyText;

    [SerializeField]
    private Text _boosterCostText;

    [SerializeField]
    private Image _boosterIcon;

    [SerializeField]
    private Button _buyButton;

    [SerializeField]
    private Button _closeButton;

    [SerializeField]
    private Text _boosterAmountText;

    [SerializeField]
    private Text _currencyBalanceText;

    [SerializeField]
    private Text _boosterNameText;

    [SerializeField]
    private string _boosterAmountPrefix;

    [SerializeField]
    private GameObject _adsWidgetRoot;

    private BoosterType _boosterToPurchase;
    private bool _canAffordPurchase;

    /// <summary>
    /// The back button does nothing while the close button is not interactable, which keeps it in
    /// step with the on-screen close button.
    /// </summary>
    protected override void HandleBackSoftButton()
    {
        if (_closeButton.interactable)
        {
            base.HandleBackSoftButton();
        }
    }

    public override InteractableUIElement Init()
    {
        base.RegisterInteractableElements(_buyButton, _closeButton);
        Refresh();
        return base.Init();
    }

    /// <summary>
    /// The listener added here is removed in OnDestroy. _boosterToPurchase must be set before the
    /// parameterless Init because Refresh reads it.
    /// </summary>
    public void Init(BoosterType boosterToPurchase)
    {
        Events.Instance.AddListener<IncentivizedAdEvent>(OnAdEvent);

        _boosterToPurchase = boosterToPurchase;

        if (boosterToPurchase == BoosterType.SINGLE_BREAKER
            && SingletonGameObject<GameManager>.Instance.AdsManager.IsRewardedVideoAdEnabled(EvtaTix.Ads.RewardedVideoPlacement.SingleBreaker))
        {
            SingletonGameObject<UIManager>.Instance.AddWidget<AdsWidget>(_adsWidgetRoot).Init(EvtaTix.Ads.RewardedVideoPlacement.SingleBreaker);
        }

        Init();
    }

    /// <summary>
    /// Recomputes _canAffordPurchase from the booster's bundle and fills every text from store
    /// data. The cost shown is the bundle's hard-currency entry. The amount is the prefix followed
    /// by the bundle's reward count for this booster.
    /// </summary>
    public override void Refresh()
    {
        var bundleItemId = GameStoreUtils.GetBundleIdForBoosterPack(_boosterToPurchase);

        var bundleInfo = GameStoreData.Instance.GetBundleInfo(bundleItemId);
        _canAffordPurchase = bundleInfo.CanAfford(0);

        var boosterItemId = GameStoreUtils.GetItemIdForBoosterType(_boosterToPurchase);
        var itemEntry = ContentManager.Instance.GetItem(boosterItemId);
        var rewardCount = bundleInfo.RewardMap[boosterItemId];

        _boosterIcon.sprite = itemEntry.ItemSprite;
        _bodyText.text = GetLocalizedDescriptionForBoosterType(_boosterToPurchase);
        _boosterNameText.text = GetLocalizedNameForBoosterType(_boosterToPurchase);

        var boosterAmountText = _boosterAmountPrefix + rewardCount;
        _userCurrencyText.text = GameStoreData.Instance.GetHardCurrencyBalance().ToString();
        _boosterCostText.text = bundleInfo.CostMap[Constants.HardCurrencyItemID].ToString();
        _boosterAmountText.text = boosterAmountText;
        _currencyBalanceText.text = GameStoreData.Instance.GetItemBalance(Constants.HardCurrencyItemID).ToString();

        base.Refresh();
    }

    /// <summary>
    /// Builds the key from the enum name, so each BoosterType needs a matching BOOSTER_NAME_ entry.
    /// The description helper below does the same with PURCHASE_BOOSTER_.
    /// </summary>
    private string GetLocalizedNameForBoosterType(BoosterType boosterType)
    {
        string key = string.Format("BOOSTER_NAME_{0}", boosterType.ToString());
        return I2.Loc.ScriptLocalization.Get(key);
    }

    private string GetLocalizedDescriptionForBoosterType(BoosterType boosterType)
    {
        string key = string.Format("PURCHASE_BOOSTER_{0}", boosterType.ToString());
        return I2.Loc.ScriptLocalization.Get(key);
    }

    /// <summary>
    /// Only the shown event closes the popup; other ad event types are ignored.
    /// </summary>
    private void OnAdEvent(IncentivizedAdEvent msg)
    {
        switch (msg.EventType)
        {
            case IncentivizedAdEvent.Type.IncentivizedShown:
                {
                    ClosePopup();
                    break;
                }
        }
    }

    public override void OnDestroy()
    {
        Events.Instance.RemoveListener<IncentivizedAdEvent>(OnAdEvent);
        base.OnDestroy();
    }

    #region Button actions

    /// <summary>
    /// When funds are short, the buttons are disabled and a store popup opens with this controller
    /// as its handler. One of the two callbacks below must then re-enable the buttons or proceed
    /// with the purchase.
    /// </summary>
    public void OnConfirmBoosterPurchase()
    {
        if (_canAffordPurchase)
        {
            RequestBuyBoosterPack();
        }
        else
        {
            SetInteractablesEnabled(false);
            SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>().Init("lowfunds_booster", true, this);
        }
    }

    #endregion

    #region StorePopupEventHandler

    /// <summary>
    /// Refreshes first so any balance changes made in the store still show after cancelling.
    /// </summary>
    public void StorePopupPurchaseCanceled()
    {
        Refresh();
        SetInteractablesEnabled(true);
    }

    /// <summary>
    /// Refresh recomputes affordability after the store purchase, so the booster buy proceeds
    /// automatically only if the new balance covers it.
    /// </summary>
    public void StorePopupPurchaseSucceeded()
    {
        Refresh();
        if (_canAffordPurchase)
        {
            RequestBuyBoosterPack();
        }
        else
        {
            SetInteractablesEnabled(true);
        }
    }

    #endregion

    /// <summary>
    /// Buttons stay disabled until the request ends. Success closes the popup, while an error
    /// re-enables them and shows an error popup.
    /// </summary>
    private void RequestBuyBoosterPack()
    {
        SetInteractablesEnabled(false);
        SingletonGameObject<PlayerPersistenceManager>.Instance.RequestBuyBoosterPack(_boosterToPurchase, OnBoosterPackPurchased, OnTransactionError);
    }

    public void OnBoosterPackPurchased()
    {
        ClosePopup();
    }

    private void OnTransactionError()
    {
        SetInteractablesEnabled(true);
        SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>().Init(I2.Loc.ScriptLocalization.Get("UI_Purchase_Error"), I2.Loc.ScriptLocalization.Get("Okay"));
    }
}
