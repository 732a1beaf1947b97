/*
 * Shows the player's gem count in a text label and refreshes it whenever inventory-updated or
 * purchase-credited events arrive. An OverrideHardCurrencyVisibleAmount event can pin the label to
 * a given number until another such event with Override false releases it. Listeners added in
 * Start are removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using TorneVik.Client.Services;
using TorneVik.Common;
using TorneVik.Client.Purchasing;

/// <summary>
/// Display override event; Amount is only shown while Override is true.
/// </summary>
public class OverrideHardCurrencyVisibleAmount : GameEvent
{
    public bool Override;
    public int Amount;
}

public class HardCurrencyPanel : InteractableUIElement
{
    [SerializeField]
    private Text _hardCurrency;

    private bool _overrideHardCurrency;
    private int _amountOverrideHardCurrency;
    
    IDomainEventHandler<PurchaseCreditedEvent> _purchaseEventHandler;

    private void Start()
    {
        UpdateInventoryHUD();

        Events.Instance.AddListener<PlayerInventoryUpdatedEvent>(UpdateInventoryHUDFromInventoryEvent);
        _purchaseEventHandler = DomainEvents.RegisterDomainEventHandler<PurchaseCreditedEvent>(UpdateInventoryHUDFromPurchaseEvent);

        Events.Instance.AddListener<OverrideHardCurrencyVisibleAmount>(OverrideHardCurrency);
        
        base.Init();
    }

    public override void OnDestroy()
    {
        Events.Instance.RemoveListener<PlayerInventoryUpdatedEvent>(UpdateInventoryHUDFromInventoryEvent);
        // The domain handler is only assigned in Start, so a panel destroyed before Start skips
        // unregistering it.
        if (_purchaseEventHandler != null)
        {
            DomainEvents.UnregisterDomainEventHandler(_purchaseEventHandler);
        }

        Events.Instance.RemoveListener<OverrideHardCurrencyVisibleAmount>(OverrideHardCurrency);

        base.OnDestroy();
    }

    public void OverrideHardCurrency(OverrideHardCurrencyVisibleAmount msg)
    {
        _overrideHardCurrency = msg.Override;
        _amountOverrideHardCurrency = msg.Amount;
        UpdateInventoryHUD();
    }

    public void UpdateInventoryHUDFromPurchaseEvent(PurchaseCreditedEvent msg)
    {
        UpdateInventoryHUD();
    }

    public void UpdateInventoryHUDFromInventoryEvent(PlayerInventoryUpdatedEvent msg)
    {
        UpdateInventoryHUD();
    }

    public void UpdateInventoryHUD()
    {
        // While overridden, inventory and purchase events still land here but keep showing the
        // pinned amount.
        if (_overrideHardCurrency)
        {
            _hardCurrency.text = _amountOverrideHardCurrency.ToString();
            return;
        }
        _hardCurrency.text = SingletonGameObject<GameManager>.Instance.InventoryManager.GetGemsQuantity().ToString();
    }
}
