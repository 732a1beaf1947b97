/*
 * Shows what a map buildable costs and how much of its cost item the player holds, plus the
 * rewards for quest buildables. The player can build it or buy the shortfall with hard currency.
 * Init(BuildableMarkerData) stores the marker and must come before the parameterless Init. That
 * Init fills the texts, focuses the buildable camera, listens for HUD suppression, closes the
 * social panel and calls Refresh. Refresh chooses the visible buttons and stores
 * _hardCurrencyEquivalence, which OnConfirm, the purchase request and the analytics map then read.
 * The HUD fades out on entry and back in on close unless a SuppressFadeHud event arrived.
 */
using System.Collections.Generic;
using EvtaTix;
using EvtaTix.Analytics;
using EvtaTix.Analytics.Message;
using EvtaTix.Constants;
using EvtaTix.Store;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Contains all the specialized code for the buildable popup
/// </summary>
public class BuildablePopupController : PopupController, StorePopupEventHandler
{
    [SerializeField]
    private Image _icon;

    [SerializeField]
    private Text _iconCount;

    [SerializeField]
    private Text _title;

    [SerializeField]
    private Text _description;

    [SerializeField]
    private Text _progress;

    [SerializeField]
    private GridLayoutGroup _rewardGridLayout;

    [SerializeField]
    private Button _buildButton;

    [SerializeField]
    private Button _buyButton;

    [SerializeField]
    private Button _goButton;

    [SerializeField]
    private Button _closeButton;

    [SerializeField]
    private Text _buttonPriceText;

    [SerializeField]
    private Text _buyWidgetText;

    [SerializeField]
    private Text _goDesText;

    [SerializeField]
    private GameObject _widgetRoot;

    /// <summary>
    /// Passed unchanged to the hard-currency purchase request; Init resets it to null.
    /// </summary>
    private Dictionary<string, int> _buildableDeltaMap;
    /// <summary>
    /// Hard-currency price of the missing cost items. Refresh sets it only when the player cannot
    /// afford the bundle and a rewarding level exists. A positive value selects the hard-currency
    /// purchase path.
    /// </summary>
    private int _hardCurrencyEquivalence;

    private BuildableMarkerData _buildableMarkerData;
    /// <summary>
    /// Level marker whose rewards include the cost item, used by OnGoClicked. It is null when no
    /// such level is found.
    /// </summary>
    private RegionMarkerData _nextAvailableLevel;
    private RegionBuildableQuestData _buildableQuestData;
    /// <summary>
    /// Set when the buildable is built, so ClosePopup leaves the buildable camera active.
    /// </summary>
    private bool _leaveCamOn;
    private bool _setAnalyticsMetricsMap;
    /// <summary>
    /// Set by any SuppressFadeHud event while the popup listens. It stops ClosePopup from fading
    /// the HUD back in.
    /// </summary>
    private bool _sequenceSuppression;

    /// <summary>
    /// Here the base Init runs first. _buildableMarkerData must already be set, since it is
    /// dereferenced right away.
    /// </summary>
    public override InteractableUIElement Init()
    {
        base.Init();

        _buildableQuestData = SingletonGameObject<GameManager>.Instance.QuestManager.GetBuildableQuestDataByMarkerId(_buildableMarkerData.MarkerId);
        // Quest buildables get their rewards and quest texts. Others fall back to the marker's
        // name with an empty description and a warning.
        if (_buildableQuestData != null)
        {
            PopulateRewards();
            _title.text = I2.Loc.ScriptLocalization.Get(_buildableQuestData.LocalizedTitleKey);
            _description.text = I2.Loc.ScriptLocalization.Get(_buildableQuestData.LocalizedDescriptionKey);
        }
        else
        {
            _title.text = I2.Loc.ScriptLocalization.Get(_buildableMarkerData.LocalizedNameKey);
            _description.text = string.Empty;
            
            DebugLog.LogWarning(string.Format("No regionQuestData in region {0} for buildable markerId {1}", SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.Name, _buildableMarkerData.MarkerId));
        }
        
        // The camera is activated only when the camera system singleton exists.
        if (SingletonGameObject<BuildableCameraSystem>.Exists)
        {
            SingletonGameObject<BuildableCameraSystem>.Instance.ActivateCamera(_buildableMarkerData.MarkerId, true);
        }

        // Removed in OnDestroy.
        Events.Instance.AddListener<SuppressFadeHud>(OnSuppressEvent);

        _leaveCamOn = false;

		RegisterInteractableElements(_buildButton, _goButton, _buyButton, _closeButton);

		if (SingletonGameObject<SocialPanelController>.Instance.IsOpen())
		{
			SingletonGameObject<SocialPanelController>.Instance.ClosePanel();
		}

        _setAnalyticsMetricsMap = false;

        // Refresh runs before the metrics so the title text and _hardCurrencyEquivalence are set
        // when SetAnalyticMetricsMap reads them.
        Refresh();

        MetricsMap["buildable_name"] = _buildableMarkerData.LocalizedNameKey;
        MetricsMap["buildable_name_localized"] = _title.text;

        _setAnalyticsMetricsMap = false;

        // since we don't know if we need to set the new values to the map we have to call the refresh first and then set them
        // always reset the buildable delta map before we set them
        _buildableDeltaMap = null;

        SetAnalyticMetricsMap();
        return this;
    }

    /// <summary>
    /// Stores the marker data and logs an error when it is null, so the parameterless Init is not
    /// reached without it.
    /// </summary>
    public InteractableUIElement Init(BuildableMarkerData buildableMarkerData)
    {
        _buildableMarkerData = buildableMarkerData;

        if (_buildableMarkerData == null)
        {
            DebugLog.LogError("No buildableMarkerData in OwnedBuildablePopupController");
            return this;
        }

        return Init();
    }

    public override void OnDestroy()
    {
        Events.Instance.RemoveListener<SuppressFadeHud>(OnSuppressEvent);

        base.OnDestroy();
    }

    /// <summary>
    /// Wraps the callback so it runs after the base close. Then the buildable camera is turned off
    /// unless _leaveCamOn is set, and the HUD fades in unless _sequenceSuppression is set.
    /// </summary>
    protected override void ClosePopup(System.Action callback)
    {
        base.ClosePopup(() =>
        {
            if (callback != null)
            {
                callback();
            }

            if (!_leaveCamOn && SingletonGameObject<BuildableCameraSystem>.Exists)
            {
                SingletonGameObject<BuildableCameraSystem>.Instance.ActivateCamera(_buildableMarkerData.MarkerId, false);
            }

            if (!_sequenceSuppression)
            {
                SingletonGameObject<GameCanvas>.Instance.FadeHUDIn();
            }
        });
    }

    /// <summary>
    /// Fades the HUD out as the popup enters and always uses the buildable enter animation,
    /// whatever state is passed. The matching fade in is in ClosePopup.
    /// </summary>
    protected override void TransitionIn(PopupAnimationState state = PopupAnimationState.EnterBuildable)
    {
        SingletonGameObject<GameCanvas>.Instance.FadeHUDOut();

        base.TransitionIn(PopupAnimationState.EnterBuildable);
    }

    protected override void TransitionOut(PopupAnimationState state = PopupAnimationState.ExitBuildable)
    {
        base.TransitionOut(PopupAnimationState.ExitBuildable);
    }

    /// <summary>
    /// For each entry of the level-1 cost bundle, the shortfall is the cost minus the balance,
    /// floored at zero. For example, balance 2 and cost 5 give 3, which is recorded with the item
    /// id, while a shortfall of 1 or less records zeros. Later entries overwrite earlier ones, so
    /// the last item wins. The finish price is the stored hard-currency equivalence.
    /// </summary>
    private void SetAnalyticMetricsMap()
    {
		string bundleItemId = GameStoreUtils.GetCostBundleItemIdForBuildable(_buildableMarkerData.BuildableItemName, 1);

		Dictionary<string, int> costMap = GameStoreUtils.GetCostMapForBundleId(bundleItemId);

		int itemsNeeded = 0;
		string itemId = null;

		foreach (KeyValuePair<string, int> pair in costMap)
		{
			itemId = pair.Key;

			int itemCost = pair.Value;
			InventoryItem item = GameStoreData.Instance.GetItem(itemId);

			if (item == null)
			{
				DebugLog.LogError("Could not find cost item with id " + itemId);
				continue;
			}

			int itemBalanceAfterPurchase = item.Balance - itemCost;

			itemsNeeded = Mathf.Max(0, (0 - itemBalanceAfterPurchase));

			if (itemsNeeded > 1)
			{
				MetricsMap["requisite_item"] = itemId;
				MetricsMap["requisite_item_missing"] = itemsNeeded;
			}
			else
			{
				MetricsMap["requisite_item"] = 0;
				MetricsMap["requisite_item_missing"] = 0;
			}

			MetricsMap["finish_price"] = _hardCurrencyEquivalence;
		}
	}

	/// <summary>
	/// Adds one reward display per entry of the quest's reward bundle, showing the item's sprite
	/// and count. A null bundle id adds nothing.
	/// </summary>
	private void PopulateRewards()
	{
		string bundleItemId = GameStoreUtils.GetBundleIdForQuestReward(_buildableQuestData.QuestId);

		if (bundleItemId != null)
		{
			Dictionary<string, int> rewardMap = GameStoreUtils.GetRewardMapForBundleId(bundleItemId);
			foreach (KeyValuePair<string, int> pair in rewardMap)
			{
				QuestRewardDisplayComponent reward = SingletonGameObject<UIManager>.Instance.AddComponent<QuestRewardDisplayComponent>(_rewardGridLayout.gameObject);
				reward.Init(ContentManager.Instance.GetSprite(pair.Key), pair.Value);
			}
		}
	}

	/// <summary>
	/// Takes only the first entry of the level-1 cost bundle as the cost item, with its quantity as
	/// the target. A missing cost entry or inventory item returns early, skipping the button setup
	/// and base Refresh.
	/// </summary>
	public override void Refresh()
    {
        string bundleItemId = GameStoreUtils.GetCostBundleItemIdForBuildable(_buildableMarkerData.BuildableItemName, 1);

        Dictionary<string, int> costMap = GameStoreUtils.GetCostMapForBundleId(bundleItemId);
        string itemId = null;
        int deficitQuantity = 0;
        foreach (KeyValuePair<string, int> pair in costMap)
        {
            if (itemId == null)
            {
                itemId = pair.Key;
                deficitQuantity = pair.Value;
            }
        }

        if (itemId == null)
        {
            Debug.LogWarning("No costItemID");
            return;
        }

        InventoryItem item = GameStoreData.Instance.GetItem(itemId);

        if (item == null)
        {
            DebugLog.LogError("Could not find cost item with id " + itemId);
            return;
        }
        if (ContentManager.Instance.GetSprite(item.ItemId) != null)
        {
            _icon.sprite = ContentManager.Instance.GetSprite(item.ItemId);
            _iconCount.text = "x" + deficitQuantity.ToString();
        }

        // Progress starts at the held balance, so holding 2 of 5 shows 2/5. An affordable bundle
        // shows 5/5, since progress is then set to the target.
        int currentProgress = item.Balance;

        BundleInfo bundleInfo = GameStoreData.Instance.GetBundleInfo(bundleItemId);

        // If affordable, only the build button is shown. Otherwise, if some level rewards the
        // item, the buy and close buttons appear with the hard-currency price of the shortfall (5
        // needed and 2 held prices 3 items). With no such level, only close is shown.
        if (bundleInfo.CanAfford(0))
        {
            currentProgress = deficitQuantity;
            _progress.color = Colors.TEXT_BROWN;
            _buildButton.gameObject.SetActive(true);
            _goButton.gameObject.SetActive(false);
            _buyButton.gameObject.SetActive(false);
            _closeButton.gameObject.SetActive(false);

        }
        else
        {
            _progress.color = Colors.TEXT_RED;
            var regionData = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion;
            _nextAvailableLevel = regionData.GetNextAvailableLevelMarkerForReward(itemId);
            if (_nextAvailableLevel != null)
            {
                int itemsNeeded = Mathf.Max(0, (deficitQuantity - currentProgress));              
                _hardCurrencyEquivalence = SingletonGameObject<StoreManager>.Instance.GetHardCurrencyEquivalenceForItem(itemId, itemsNeeded);

                _buildButton.gameObject.SetActive(false);
                _goButton.gameObject.SetActive(false);
                _buyButton.gameObject.SetActive(true);
                _closeButton.gameObject.SetActive(true);

                _buttonPriceText.text = _hardCurrencyEquivalence.ToString();

            }
            else
            {
                _buildButton.gameObject.SetActive(false);
                _goButton.gameObject.SetActive(false);
                _buyButton.gameObject.SetActive(false);
                _closeButton.gameObject.SetActive(true);
                DebugLog.LogError("Can't find level reward to help with " + bundleItemId + "! Double check the economy setup");
            }

        }
        _progress.text = currentProgress + "/" + deficitQuantity;

        base.Refresh();
        if (_setAnalyticsMetricsMap)
        {
            SetAnalyticMetricsMap();
        }
    }

    #region Button actions

    /// <summary>
    /// Disables input first. With enough hard currency it goes to the purchase request. Otherwise a
    /// store popup opens and reports back through the StorePopupEventHandler methods, which
    /// re-enable input or retry.
    /// </summary>
    public void OnConfirm()
    {
        SetInteractablesEnabled(false);
        if (_hardCurrencyEquivalence <= GameStoreData.Instance.GetHardCurrencyBalance())
        {
            RequestBuyBuildableBundle();
        }
        else
        {
            SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>().Init("lowfunds_buildable", true, this);
        }
    }

    /// <summary>
    /// Turns off the camera of the map's current buildable marker and restores the HUD, input and
    /// scrim. It then moves the map camera to the rewarding level, and popups of this type close
    /// only if that move animated.
    /// </summary>
    public void OnGoClicked()
    {
        if (_nextAvailableLevel != null)
        {
            if (SingletonGameObject<BuildableCameraSystem>.Exists)
            {
                var buildableMarkerData = SingletonGameObject<MapController>.Instance.CurrentBuildableMarkerData;
                SingletonGameObject<BuildableCameraSystem>.Instance.ActivateCamera(buildableMarkerData.MarkerId, false);
            }

			SingletonGameObject<GameCanvas>.Instance.FadeHUDIn();
            SingletonGameObject<UIManager>.Instance.UnBlockAllInput();
            SingletonGameObject<ScrimController>.Instance.DisableScrim(true);

			var didAnimateToLevel = SingletonGameObject<MapController>.Instance.MoveCameraToMarkerId(_nextAvailableLevel.MarkerId, 3, true, false, 0, true);
            if (didAnimateToLevel)
            {
                SingletonGameObject<UIManager>.Instance.ClosePopupsOfType<BuildablePopupController>();
            }
        }
        else
        {
            DebugLog.LogWarning("_nextAvailableLevel is null");
        }
    }

    #endregion

    /// <summary>
    /// Success callback of both purchase requests; it keeps the buildable camera on through the
    /// close.
    /// </summary>
    public void OnBuildableBuilt()
    {
        _leaveCamOn = true;
        ClosePopup(null);
    }

    /// <summary>
    /// Checks internet reachability first, and when offline re-enables input and shows the offline
    /// notice. When online, a positive _hardCurrencyEquivalence buys with hard currency, passing
    /// the price and delta map. Zero uses the soft-currency request.
    /// </summary>
    private void RequestBuyBuildableBundle()
    {
        SingletonGameObject<GameDataTransactionManager>.Instance.AssertInternetReachability(() =>
        {
            var regionId = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId;
            if (_hardCurrencyEquivalence > 0)
            {
                SingletonGameObject<PlayerPersistenceManager>.Instance.RequestBuyBuildableBundleWithHardCurrency(_buildableMarkerData.BuildableItemName, _hardCurrencyEquivalence, regionId, _buildableMarkerData.MarkerId, _buildableDeltaMap, OnBuildableBuilt, OnTransactionError);
            }
            else
            {
                SingletonGameObject<PlayerPersistenceManager>.Instance.RequestBuyBuildableBundleWithSoftCurrency(_buildableMarkerData.BuildableItemName, regionId, _buildableMarkerData.MarkerId, OnBuildableBuilt, OnTransactionError);
            }
        }, () =>
        {
            SetInteractablesEnabled(true);
            SingletonGameObject<UIManager>.Instance.OpenPopup<OfflineNoticePopupController>().Init(I2.Loc.ScriptLocalization.Get("Okay"));
        });
    }

    private void OnTransactionError()
    {
        SetInteractablesEnabled(true);
        SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>().Init(I2.Loc.ScriptLocalization.Get("UI_Purchase_Error"), I2.Loc.ScriptLocalization.Get("Okay"));
    }

    #region StorePopupEventHandler

    public void StorePopupPurchaseCanceled()
    {
        SetInteractablesEnabled(true);
    }

    /// <summary>
    /// Refresh recalculates _hardCurrencyEquivalence from the new balances before comparing, so the
    /// purchase retries only when the new balance covers it.
    /// </summary>
    public void StorePopupPurchaseSucceeded()
    {
        Refresh();
        if (_hardCurrencyEquivalence <= GameStoreData.Instance.GetHardCurrencyBalance())
        {
            RequestBuyBuildableBundle();
        }
        else
        {
            SetInteractablesEnabled(true);
        }
    }

    #endregion

    /// <summary>
    /// Only sets the flag; it stays set for the rest of this popup's life.
    /// </summary>
    private void OnSuppressEvent(SuppressFadeHud ev)
    {
        _sequenceSuppression = true;
    }
}
