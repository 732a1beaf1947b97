/*
 * Shows a popup when the player lacks some of the items a store bundle costs, and offers to cover
 * the shortfall with hard currency or a rewarded video. Init stores the bundle id and confirmation
 * callback, fetches the hard-currency price of the missing items, and displays up to two short
 * resources. Confirming first checks the hard-currency balance. If it is too low, a store popup
 * opens with this controller as its event handler, and that popup's success or cancel callbacks
 * resume the flow. The confirmation callback runs only after internet reachability is confirmed.
 */
using System;
using EvtaTix;
using EvtaTix.Ads;
using EvtaTix.Constants;
using EvtaTix.Store;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

public class NotEnoughResourcesPopupController : PopupController, StorePopupEventHandler
{

    [SerializeField] private Button _buyButton = null;
    [SerializeField] private Text _amountText = null;
    [SerializeField] private GameObject _adsObject = null;
    [SerializeField] private RequiredItemBar _requiredCurrencyObj = null;
    [SerializeField] private GameObject _requiredCardObj = null;
    [SerializeField] private Image _requiredCardImage = null;
    [SerializeField] private Progressbar _requiredCardBar = null;
    [SerializeField] private GridLayoutGroup _itemGrid = null;

    private string _bundleId;
    private Action _onPurchaseConfirmed;
    /// <summary>
    /// Hard-currency price of the missing items, fetched once in Init and compared against the live
    /// balance on every confirm attempt.
    /// </summary>
    private int _hardCurrencyCost;

    public void Init(string bundleId, Action onPurchaseConfirmed)
    {
        // Registers the buy button so SetInteractablesEnabled can lock and unlock it during the
        // purchase flow.
        RegisterInteractableElements(_buyButton);

        _bundleId = bundleId;
        _onPurchaseConfirmed = onPurchaseConfirmed;

        Init();

        _hardCurrencyCost = GameStoreData.Instance.GetMissingHardCurrencyCost(_bundleId);
        _amountText.text = _hardCurrencyCost.ToString();

        int resourcesShownCount = 0;
        BundleInfo shopItem = GameStoreData.Instance.GetBundleInfo(_bundleId);
        foreach (string itemId in shopItem.CostMap.Keys)
        {
            int cost = shopItem.CostMap[itemId];
            int userBalance = GameStoreData.Instance.GetItemBalance(itemId);
            // Only items whose balance is below their cost are shown. For example, a soft-currency
            // cost of 500 with a balance of 320 displays 180 still needed.
            if (userBalance < cost)
            {
                resourcesShownCount++;
                if (itemId == Constants.SoftCurrencyItemID)
                {
                    _requiredCurrencyObj.gameObject.SetActive(true);
                    _requiredCurrencyObj.Init(itemId, cost - userBalance);
                }
                else if (itemId.Contains(Constants.CharacterCardSuffix))
                {
                    _requiredCardObj.SetActive(true);
                    _requiredCardImage.sprite = ContentManager.Instance.GetSprite(itemId);
                    _requiredCardBar.Max = cost;
                    _requiredCardBar.Value = userBalance;
                    _requiredCardBar.Refresh();
                }

                // The count includes short items that are neither soft currency nor cards, which
                // are counted but not displayed, and the loop stops at the second short item.
                if (resourcesShownCount >= 2)
                {
                    break;
                }
            }
        }

        RefreshAds();
    }

    private void RefreshAds()
    {
        // The ad button stays hidden until an IncentivizedLoaded event arrives. The listener is
        // removed before it is added so repeated calls from the store callbacks never register it
        // twice.
        _adsObject.SetActive(false);

        Events.Instance.RemoveListener<IncentivizedAdEvent>(OnAdEvent);
        if (SingletonGameObject<GameManager>.Instance.AdsManager.IsRewardedVideoAdEnabled(RewardedVideoPlacement.HardCurrency))
        {
            Events.Instance.AddListener<IncentivizedAdEvent>(OnAdEvent);
            SingletonGameObject<GameManager>.Instance.AdsManager.PrefetchRewardedVideo(RewardedVideoPlacement.HardCurrency);
        }
    }

    public override void OnDestroy()
    {
        Events.Instance.RemoveListener<IncentivizedAdEvent>(OnAdEvent);
        base.OnDestroy();
    }

    private void OnAdEvent(IncentivizedAdEvent msg)
    {
        if (msg.EventType == IncentivizedAdEvent.Type.IncentivizedLoaded)
        {
            _adsObject.SetActive(true);
        }
        else if (msg.EventType == IncentivizedAdEvent.Type.IncentivizedLoadFailed)
        {
            _adsObject.SetActive(false);
        }
    }

    public void OnConfirmPurchase()
    {
        // Input stays locked for the whole flow and is unlocked only by the offline path or a
        // cancelled store purchase.
        SetInteractablesEnabled(false);

        if (GameStoreData.Instance.GetHardCurrencyBalance() < _hardCurrencyCost)
        {
            StorePopupController popup = SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>();
            popup.Init("lowfunds_outfit", true, this);

            return;
        }

        // When online, the caller's callback runs first and then OnCancel closes this popup. When
        // offline, input is restored and an offline notice opens on top.
        SingletonGameObject<GameDataTransactionManager>.Instance.AssertInternetReachability(() =>
        {
            if (_onPurchaseConfirmed != null)
            {
                _onPurchaseConfirmed.Invoke();
            }

            OnCancel();
        }, () =>
        {
            SetInteractablesEnabled(true);

            SingletonGameObject<UIManager>.Instance.OpenPopup<OfflineNoticePopupController>().Init(I2.Loc.ScriptLocalization.Get("Okay"), null);
        });
    }

    public void OnWatchVideo()
    {
        // Closes right after asking for the video and does not wait for the ad's outcome.
        SingletonGameObject<GameManager>.Instance.AdsManager.ShowRewardedVideo(RewardedVideoPlacement.HardCurrency);
        OnCancel();
    }

    public void StorePopupPurchaseCanceled()
    {
        SetInteractablesEnabled(true);
        RefreshAds();
    }

    public void StorePopupPurchaseSucceeded()
    {
        // After a store purchase, the confirm step is retried only if the new balance now covers
        // the cost.
        if (GameStoreData.Instance.GetHardCurrencyBalance() >= _hardCurrencyCost)
        {
            OnConfirmPurchase();
        }
        RefreshAds();
    }
}
