/// <summary>
/// The store, opened from a place in the game (the source, for the metrics); with a handler, the
/// popup that opened it hears whether the player bought something before closing it.
/// </summary>
public class StorePopupController : PopupController
{
    private StorePopupEventHandler _handler;
    private bool _purchased;

    public string Source { get; private set; }

    public bool ShowCurrencyFirst { get; private set; }

    public void Init(string source, bool showCurrencyFirst = true, StorePopupEventHandler handler = null)
    {
        Source = source;
        ShowCurrencyFirst = showCurrencyFirst;
        _handler = handler;
        _purchased = false;
        Init();
    }

    /// <summary>
    /// Called once a purchase made in the store has gone through.
    /// </summary>
    public void OnPurchaseSucceeded()
    {
        _purchased = true;
    }

    public override void OnCancel()
    {
        base.OnCancel();
        if (_handler == null)
        {
            return;
        }

        if (_purchased)
        {
            _handler.StorePopupPurchaseSucceeded();
        }
        else
        {
            _handler.StorePopupPurchaseCanceled();
        }
    }
}
