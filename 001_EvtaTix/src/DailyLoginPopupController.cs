/*
 * Daily spin popup: it looks up the next available spin type and its hard-currency cost. On
 * confirm it either reports the spin to the daily spin manager or, when the player can't afford
 * it, opens the store. Buttons stay disabled while a request or store visit is pending and are
 * re-enabled on reward, transaction error or a store callback. A reward event puts the granted
 * items above the refreshed body text, and a successful store purchase retries the spin if funds
 * now suffice.
 */
using EvtaTix;
using EvtaTix.Constants;
using EvtaTix.Store;
using EvtaTix.Utilities;

using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class DailyLoginPopupController : PopupController, StorePopupEventHandler
{
	[SerializeField]
	private Text _bodyText;
	[SerializeField]
	private Button _confirmButton;
	[SerializeField]
	private Text _buttonCostText;
	[SerializeField]
	private Button _cancelButton;

	private DailySpinType _currentSpinType;
	private int _spinHardCurrencyCost;
	
	#region Init and cleanup
	
	public DailyLoginPopupController Init(DailySpinType spinType)
	{
		RegisterInteractableElements(_confirmButton, _cancelButton);
		// RefreshValues replaces this with the manager's next available spin type.
		_currentSpinType = spinType;
		RefreshValues();
		return Init() as DailyLoginPopupController;
	}


	#endregion

	public void OnConfirm()
	{
		SetInteractablesEnabled(false);
		if (CanAffordSpin()) {
			PurchaseNextSpin ();
		} else {
			SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>().Init("lowfunds_dailyspin", true, this);
		}
	}

	/// <summary>
	/// After reporting the spin, the popup waits for a reward event or a transaction error to
	/// re-enable its buttons.
	/// </summary>
	private void PurchaseNextSpin () {
		SetInteractablesEnabled (false);
		Events.Instance.AddListener<TransactionErrorEvent>(OnTransactionError);
		Events.Instance.AddListener<DailySpinRewardedEvent>(OnDailySpinReward);
		SingletonGameObject<GameManager>.Instance.DailySpinManager.ReportDailySpin();
	}

	public override void OnDestroy()
	{
		Events.Instance.RemoveListener<DailySpinRewardedEvent>(OnDailySpinReward);
		Events.Instance.RemoveListener<TransactionErrorEvent>(OnTransactionError);
		base.OnDestroy();
	}
	private void OnTransactionError(TransactionErrorEvent msg)
	{
		SetInteractablesEnabled(true);
	}
	
	private void OnDailySpinReward(DailySpinRewardedEvent msg)
	{		
		SetInteractablesEnabled(true);

		string rewardedItems = string.Empty;
		foreach (var item in msg.AppliedBundle.RewardMap)
		{
			rewardedItems += string.Concat(item.Value, " ", item.Key, "\n");
		}

		if (msg.AppliedBundle.GrantsUnlimitedLivesMillis > 0L)
		{
			// Milliseconds become whole seconds by truncation, e.g. 90500 ms gives 90 seconds.
			int seconds = (int)(msg.AppliedBundle.GrantsUnlimitedLivesMillis/1000f);
			rewardedItems += seconds + " seconds of unlimited lives\n";
		}

		RefreshValues();

		// RefreshValues reset the body to the next-spin line, so the reward list is placed above
		// it.
		_bodyText.text = "Rewarded:\n" + rewardedItems + "\n" + _bodyText.text;

	}

	#region Private Methods

	private bool CanAffordSpin () {
		return GameStoreData.Instance.CanAffordBundle(_currentSpinType.ToString(), 0);
	}

	private void RefreshValues () {

		_spinHardCurrencyCost = 0;
		_bodyText.text = string.Empty;
		_currentSpinType = SingletonGameObject<GameManager>.Instance.DailySpinManager.GetNextAvailableDailySpinType();

		if (_currentSpinType != DailySpinType.NONE) {
			_bodyText.text += ("\nNext spin: " + _currentSpinType);
			Dictionary<string, int> costs = GameStoreUtils.GetCostMapForBundleId (_currentSpinType.ToString ());

			// Only the hard-currency entry of the cost map is shown; a spin with no such cost
			// leaves the cost label empty.
			if (costs.ContainsKey(Constants.HardCurrencyItemID)) {
				_spinHardCurrencyCost = costs[Constants.HardCurrencyItemID];
			}
			_confirmButton.interactable = true;
		} else {
			// NONE means no spin is available, so confirm is disabled.
			_confirmButton.interactable = false;
		}


		if (_spinHardCurrencyCost > 0)
		{
			_buttonCostText.text = _spinHardCurrencyCost.ToString() + " " + ContentManager.Instance.GetLocalizedPluralName(Constants.HardCurrencyItemID);
		}
		else
		{
			_buttonCostText.text = string.Empty;
		}
	}

	public void StorePopupPurchaseCanceled()
	{
		SetInteractablesEnabled(true);
	}

	public void StorePopupPurchaseSucceeded(){
		SetInteractablesEnabled(true);
		if (CanAffordSpin()) {
			PurchaseNextSpin();
		}
	}
	#endregion
}
