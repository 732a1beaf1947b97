/// <summary>
/// A popup that sent the player to the store to afford something, told how the store visit ended.
/// </summary>
public interface StorePopupEventHandler
{
    void StorePopupPurchaseSucceeded();
    void StorePopupPurchaseCanceled();
}
