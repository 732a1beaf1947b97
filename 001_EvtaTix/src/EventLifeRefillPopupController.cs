/*
 * Offers a refill of guild event lives for hard currency. Init reads the refill bundle's cost,
 * shows it, and starts a coroutine that updates a countdown to the next free life every half
 * second and closes the popup once lives reach the maximum. Buying either requests the refill from
 * the guild manager or, when the player can't afford it, opens the store, whose success callback
 * checks funds again before retrying. A transaction error re-enables the buttons and shows an
 * error popup, and the listeners are removed on destroy.
 */
using System;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

using EvtaTix;
using EvtaTix.Constants;
using EvtaTix.Functions;
using EvtaTix.Store;
using EvtaTix.Utilities;

using I2.Loc;


public class EventLifeRefillPopupController : PopupController, StorePopupEventHandler
{
	#region Editor Fields
	[SerializeField]
	private Text _timerText;
	[SerializeField]
	private Text _buttonPriceText;
	[SerializeField]
	private Button _buyButton;
	[SerializeField]
	private Button _closeButton;

	#endregion

	private int _refillCost;
	private BundleInfo _refillBundle;

	#region Init and cleanup

	public override InteractableUIElement Init()
	{
		Events.Instance.AddListener<GuildLivesUpdatedEvent>(OnGuildLivesUpdated);

		_refillBundle = GameStoreData.Instance.GetBundleInfo(Constants.RefillEventLivesBundleId);

		_refillCost = _refillBundle.CostMap[Constants.HardCurrencyItemID];
		_buttonPriceText.text = _refillCost.ToString();

		RegisterInteractableElements(_buyButton, _closeButton);

		StartCoroutine(UpdateRefillClock());

		return base.Init();

	}

	private IEnumerator UpdateRefillClock()
	{
		while (true)
		{
			int currentLives = SingletonGameObject<GameManager>.Instance.GuildManager.GetCurrentGuildEvent().CurrentLives;
			// Checked before the timer, so a full count closes the popup on the next tick without
			// drawing a time.
			if (currentLives == Constants.GuildEventMaxLives)
			{
				// we're full, close the popup
				ClosePopup();
				yield break;
			}

			TimeSpan timeLeft = SingletonGameObject<GameManager>.Instance.GuildManager.GetCurrentGuildEvent().NextLifeRefillTime - SingletonGameObject<PlayerClockManager>.Instance.CurrentServerTime;
			// A refill time already past shows 00:00 and asks the server for current lives,
			// repeating each half-second tick until the time moves forward.
			if (timeLeft < TimeSpan.Zero)
			{
				timeLeft = TimeSpan.Zero;
				SingletonGameObject<GameManager>.Instance.GuildManager.FetchCurrentGuildEventLives();

			}
			
			// Only the minutes and seconds parts are shown, e.g. 1h 05m 07s displays as 05:07.
			string currentTimeLeft = string.Format("{0:00}:{1:00}", timeLeft.Minutes, timeLeft.Seconds);

			_timerText.text = currentTimeLeft;
			yield return new WaitForSeconds(0.5f);
		}
	}


	#endregion

	public void OnConfirmRefill()
	{
		SetInteractablesEnabled(false);

		if (_refillBundle.CanAfford(0))
		{
			Events.Instance.AddListener<TransactionErrorEvent>(OnTransactionError);
			SingletonGameObject<GameManager>.Instance.GuildManager.RequestRefillLivesBundle();
		}
		else
		{

			SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>().Init("lowfunds_eventextralives", true, this);
		}

	}

	private void OnGuildLivesUpdated(GuildLivesUpdatedEvent msg)
	{

		// This check uses the persistence manager's max-lives flag, not the guild event count the
		// coroutine compares.
		if (SingletonGameObject<PlayerPersistenceManager>.Instance.HasMaxLives)
		{
			ClosePopup();
		}
	}

	private void OnTransactionError(TransactionErrorEvent msg)
	{
		SetInteractablesEnabled(true);
		SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>().Init(I2.Loc.ScriptLocalization.Get("UI_Purchase_Error"), I2.Loc.ScriptLocalization.Get("Okay"));
	}

	public void StorePopupPurchaseCanceled()
	{
		SetInteractablesEnabled(true);
	}

	public void StorePopupPurchaseSucceeded()
	{
		// Funds are checked again because the store purchase may not have covered the cost;
		// buttons stay disabled while the refill request runs.
		if (_refillBundle.CanAfford(0))
		{
			Events.Instance.AddListener<TransactionErrorEvent>(OnTransactionError);
			SingletonGameObject<GameManager>.Instance.GuildManager.RequestRefillLivesBundle();

		}
		else
		{
			SetInteractablesEnabled(true);
		}
	}

	#region Private Methods

	public override void OnDestroy()
	{
		Events.Instance.RemoveListener<TransactionErrorEvent>(OnTransactionError);
		Events.Instance.RemoveListener<GuildLivesUpdatedEvent>(OnGuildLivesUpdated);
		base.OnDestroy();
	}
	#endregion
}
