/*
 * Sells the life-lifter bundle for hard currency. Init reads the bundle's price and subscribes to
 * lives updates. Confirm buys directly when affordable; otherwise it opens the store with this
 * popup as handler, and the store's success or cancel comes back through the two interface
 * methods. A purchase request also listens for transaction errors. The lives update removes that
 * listener, then closes the popup if the player now has life-lifter lives and re-enables the
 * buttons otherwise.
 */
using EvtaTix.Constants;
using EvtaTix.Store;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class LifeLifterPopupController : PopupController, StorePopupEventHandler
{
	[SerializeField]
	private Button _buyButton = null;

	[SerializeField]
	private Button _cancelButton = null;

	[SerializeField]
	private Text _priceText = null;

	private BundleInfo _lifeLifterBundle;

	public override InteractableUIElement Init()
	{
		// Stays subscribed for the popup's lifetime; only OnDestroy removes it.
		Events.Instance.AddListener<PlayerLivesUpdatedEvent>(OnPlayerLivesUpdated);

		_lifeLifterBundle = GameStoreData.Instance.GetBundleInfo(Constants.LifeLifterBundleId);

		// The price shown is the bundle's hard-currency cost entry.
		var priceCost = _lifeLifterBundle.CostMap[Constants.HardCurrencyItemID];
		_priceText.text = priceCost.ToString();
		
		RegisterInteractableElements(_buyButton, _cancelButton);

		return base.Init();
	}

	public void OnConfirm()
	{
		SetInteractablesEnabled(false);

		if (_lifeLifterBundle.CanAfford(0))
		{
			RequestBuyLifeLifterBundle();
		}
		else
		{
			// Buttons stay disabled while the store is open; the handler callbacks re-enable them
			// or retry the purchase.
			SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>().
				Init("lowfund_lifelifter", true, this);
		}
	}

	/// <summary>
	/// Explicit interface implementations, so these are reached only through the
	/// StorePopupEventHandler reference passed to the store.
	/// </summary>
	void StorePopupEventHandler.StorePopupPurchaseCanceled()
	{
		SetInteractablesEnabled(true);
	}

	void StorePopupEventHandler.StorePopupPurchaseSucceeded()
	{
		// The affordability check is repeated after a store purchase, because the purchase may not
		// have covered the price.
		if (_lifeLifterBundle.CanAfford(0))
		{
			RequestBuyLifeLifterBundle();
		}
		else
		{
			SetInteractablesEnabled(true);
		}
	}

	private void RequestBuyLifeLifterBundle()
	{
		// Added per request and removed in OnPlayerLivesUpdated or OnDestroy.
		Events.Instance.AddListener<TransactionErrorEvent>(OnTransactionError);

		SingletonGameObject<PlayerPersistenceManager>.Instance.RequestBuyLifeLifter();
	}

	private void OnTransactionError(TransactionErrorEvent e)
	{
		SetInteractablesEnabled(true);

		SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>().Init(I2.Loc.ScriptLocalization.Get("UI_Purchase_Error"), I2.Loc.ScriptLocalization.Get("Okay"));
	}

	private void OnPlayerLivesUpdated(PlayerLivesUpdatedEvent msg)
	{
		// The error listener is dropped first, since a lives update ends the pending request.
		Events.Instance.RemoveListener<TransactionErrorEvent>(OnTransactionError);

		if (SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerLives.LifeLifterLives > 0)
		{
			ClosePopup();
		}
		else
		{
			SetInteractablesEnabled(true);
		}
	}

	public override void OnDestroy()
	{
		Events.Instance.RemoveListener<TransactionErrorEvent>(OnTransactionError);

		Events.Instance.RemoveListener<PlayerLivesUpdatedEvent>(OnPlayerLivesUpdated);

		base.OnDestroy();
	}
}
