using Newtonsoft.Json;

/// <summary>
/// A platform purchase waiting for the transaction server to credit its bundle: the product, the
/// store's transaction and its receipt.
/// </summary>
public class PendingPurchase
{
    public string productId;
    public string transactionId;
    public string receipt;

    public string ToJSON()
    {
        return JsonConvert.SerializeObject(this);
    }
}
