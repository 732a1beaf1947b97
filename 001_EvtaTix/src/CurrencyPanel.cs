/*
 * Shows the player's balance of either the hard or the soft currency item, chosen by the
 * _hardCurrency flag, refreshing the label at start and on every inventory update event. Pressing
 * it opens the store popup for that same currency.
 */
using UnityEngine;
using UnityEngine.UI;

using EvtaTix.Constants;
using EvtaTix.Store;

public class CurrencyPanel : MonoBehaviour {
    [SerializeField]
    private Text _amount;
    [SerializeField]
    private bool _hardCurrency;

	void Start() {
        // Called once with null so the label is filled before any event arrives; the handler never
        // reads its argument.
        OnInventoryUpdated(null);

        Events.Instance.AddListener<PlayerInventoryUpdatedEvent>(OnInventoryUpdated);
    }

  void OnDestroy() {
    Events.Instance.RemoveListener<PlayerInventoryUpdatedEvent>(OnInventoryUpdated);
  }

  void OnInventoryUpdated(PlayerInventoryUpdatedEvent ev) {
      string currencyItemId = _hardCurrency ? Constants.HardCurrencyItemID : Constants.SoftCurrencyItemID;
      int count = GameStoreData.Instance.GetItemBalance(currencyItemId);

      _amount.text = count.ToString();
  }

  public void OnPressedStore() {
		var storePopup =  SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>(null, false);
		storePopup.Init("menu", _hardCurrency);
	}
}
