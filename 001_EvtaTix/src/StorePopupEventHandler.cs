/// <summary>
/// A popup that opened the store for want of funds, told how the store closed.
/// </summary>
public interface StorePopupEventHandler
{
    void StorePopupPurchaseCanceled();
    void StorePopupPurchaseSucceeded();
}
