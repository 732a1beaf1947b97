/// <summary>
/// A product of the platform's store as the player sees it: its price in the local currency.
/// </summary>
public class StoreProduct
{
    public string productId;
    public string price;
    public string currencyCode;
}
