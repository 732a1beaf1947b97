/*
 * Popup for refilling lives with hard currency, asking friends for lives, or, through optional
 * widgets, buying a life lifter or watching a rewarded video. Init sets the price, adds the
 * widgets that are allowed and shows either a countdown panel with a coroutine-driven timer or a
 * full-lives panel. Refill checks affordability and internet reachability before requesting;
 * unaffordable refills go through the store popup, whose outcome returns via the handler methods.
 * Any lives update that leaves the player with at least one life closes the popup. Asking friends
 * first requires a Facebook login, then closes the popup and opens the friend selector.
 */
using EvtaTix;
using EvtaTix.Ads;
using EvtaTix.Constants;
using EvtaTix.Store;
using EvtaTix.Utilities;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LifeRefillPopupController : PopupController, StorePopupEventHandler
{
	[SerializeField]
	private Text _timerText = null;

	[SerializeField]
	private Text _buttonPriceText = null;

	[SerializeField]
	private Button _buyButton = null;

	[SerializeField]
	private Button _requestButton = null;

	[SerializeField]
	private Button _closeButton = null;

	[SerializeField]
	private GameObject _widgetRoot = null;

	[SerializeField]
	private GameObject _adsWidgetRoot = null;

	[SerializeField]
	private GameObject _fullLivesPanel = null;

	[SerializeField]
	private GameObject _countdownPanel = null;

    private int _refillCost;
	private BundleInfo _refillBundle;
	private LifeLifterWidget _lifeBoosterWidget;

	public void Init(bool needsLives, int levelDisplayNumber = -1)
	{
        // Subscribed on every Init and removed only in OnDestroy.
        Events.Instance.AddListener<PlayerLivesUpdatedEvent>(OnPlayerLivesUpdated);
        
		_refillBundle = GameStoreData.Instance.GetBundleInfo(Constants.RefillLivesBundleId);
		_refillCost = _refillBundle.CostMap[Constants.HardCurrencyItemID];
		_buttonPriceText.text = _refillCost.ToString();
        
		RegisterInteractableElements(_buyButton, _requestButton, _closeButton);

		// The life-lifter widget appears only when the player has no life lifter and its purchase
		// feature is not gated off.
		if (!SingletonGameObject<PlayerPersistenceManager>.Instance.HasLifeLifter 
                && !SingletonGameObject<GameManager>.Instance.FeatureGates.IsFeatureDisabled(FeatureGates.FeatureType.LIFE_LIFTER_PURCHASE))
		{
			_lifeBoosterWidget = SingletonGameObject<UIManager>.Instance.AddWidget<LifeLifterWidget>(_widgetRoot);
			_lifeBoosterWidget.Init();
		}

		// needsLives picks the countdown layout, which may include the rewarded-video widget;
		// otherwise the full-lives panel shows.
		if (needsLives)
		{
			//reward video
			if (SingletonGameObject<GameManager>.Instance.AdsManager.IsRewardedVideoAdEnabled(RewardedVideoPlacement.Lives))
			{
				SingletonGameObject<UIManager>.Instance.AddWidget<AdsWidget>(_adsWidgetRoot).Init(RewardedVideoPlacement.Lives);
			}

			_countdownPanel.SetActive(true);
			_fullLivesPanel.SetActive(false);

			// The loop never exits by itself; Unity stops it when this component is disabled or
			// destroyed.
			StartCoroutine(UpdateRefillClock());

		}
		else
		{
			_countdownPanel.SetActive(false);
			_fullLivesPanel.SetActive(true);
		}

		// Stored as text for metrics; without a level argument this is "-1".
		MetricsMap["level"] = levelDisplayNumber.ToString();

		base.Init();
	}

	private IEnumerator UpdateRefillClock()
	{
		while (true)
		{
			// At max lives the timer text is left at its last value.
			if (!SingletonGameObject<PlayerPersistenceManager>.Instance.HasMaxLives)
			{
				_timerText.text = PlayerClockManager.GetFormattedTimeLeftForLives(SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerLives.NextLifeTimeMillis);
			}

			// Refreshes about ten times a second rather than every frame.
			yield return new WaitForSeconds(0.1f);
		}

	}

	protected override void TransitionIn(PopupAnimationState state = PopupAnimationState.EnterPortrait)
	{
		//Using this step to attach the popup to the widget so we get no flickers.
		base.TransitionIn(PopupAnimationState.EnterPortraitAttachedWidget);
	}

	protected override void TransitionOut(PopupAnimationState state = PopupAnimationState.ExitPortrait)
	{
		//Using this step to attach the popup to the widget so we get no flickers.
		base.TransitionOut(PopupAnimationState.ExitPortraitAttachedWidget);
	}

	public void OnConfirmRefill()
	{
		SetInteractablesEnabled(false);

		if (_refillBundle.CanAfford(0))
		{
			// The request is sent only when reachable; offline, the buttons come back and an
			// offline notice opens.
			SingletonGameObject<EvtaTix.TransactionServer.GameDataTransactionManager>.Instance.AssertInternetReachability(() =>
			{
				RequestRefillLivesBundle();
			},
			() =>
			{
				SetInteractablesEnabled(true);

				SingletonGameObject<UIManager>.Instance.OpenPopup<OfflineNoticePopupController>().Init(I2.Loc.ScriptLocalization.Get("Okay"));
			});
		}
		else
		{
			SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>().
				Init("lowfund_extralives", true, this);
		}
	}

	public void OnConfirmAsk()
	{	
		// When not logged in, the popup stays open and waits for OnLogin to continue.
		if(SingletonGameObject<GameManager>.Instance.AuthManager.IsFacebookLoggedIn == false)
		{
			Events.Instance.AddListener<AuthEvent>(OnLogin);

			Events.Instance.Raise(new AuthEvent
			{
				EventType = AuthEvent.Type.FBLoginRequested
			});
			return;
		}

        // OpenMFS is passed as the close callback, so the friend selector opens after this popup
        // closes.
        ClosePopup(OpenMFS);
	}

	private void OnLogin(AuthEvent msg)
	{
		if (msg.EventType != AuthEvent.Type.FBLoginRequestComplete)
			return;

		// Unsubscribes only on completion; other auth events leave the listener in place.
		Events.Instance.RemoveListener<AuthEvent>(OnLogin);
        ClosePopup(OpenMFS);
	}

    private void OpenMFS()
    {
        SingletonGameObject<UIManager>.Instance.OpenPopup<MFSController>().Init(RequestType.Ask);
    }

	private void RequestRefillLivesBundle()
	{
		Events.Instance.AddListener<TransactionErrorEvent>(OnTransactionError);

		SingletonGameObject<PlayerPersistenceManager>.Instance.RequestRefillAllLives();
	}

	private void OnPlayerLivesUpdated(PlayerLivesUpdatedEvent msg)
	{
        // Checks total current lives, so any update that leaves at least one life closes the
        // popup.
        if (SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerLives.CurrentNumLives > 0)
        {
            ClosePopup();
        }
    }

	private void OnTransactionError(TransactionErrorEvent e)
	{
		SetInteractablesEnabled(true);

		SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>().Init(I2.Loc.ScriptLocalization.Get("UI_Purchase_Error"), I2.Loc.ScriptLocalization.Get("Okay"));
	}

	/// <summary>
	/// Public implicit interface implementations invoked by the store popup this one opened.
	/// </summary>
	public void StorePopupPurchaseCanceled()
	{
		SetInteractablesEnabled(true);
	}

	public void StorePopupPurchaseSucceeded()
	{
		// Rechecked because the store purchase may still leave too little currency.
		if (_refillBundle.CanAfford(0))
		{
			RequestRefillLivesBundle();
		}
		else
		{
			SetInteractablesEnabled(true);
		}
	}

	public override void OnDestroy()
	{
		Events.Instance.RemoveListener<TransactionErrorEvent>(OnTransactionError);

		Events.Instance.RemoveListener<AuthEvent>(OnLogin);

		Events.Instance.RemoveListener<PlayerLivesUpdatedEvent>(OnPlayerLivesUpdated);

		base.OnDestroy();
	}
}
