using TorneVik.Client.Purchasing;
using TorneVik.Common;

/// <summary>
/// The platform store's side of the game's purchases: the products with their local prices, from
/// the storefront listings, and the purchases waiting for the transaction server.
/// </summary>
public class InAppPurchaseManager
{
    public class Storefront
    {
        public string StorefrontId;
    }

    public static InAppPurchaseManager Instance
    {
        get { return SingletonGameObject<GameManager>.Instance.InAppPurchaseManager; }
    }

    public Storefront CurrentStorefront { get; private set; }

    /// <summary>
    /// Loads the storefronts and buys their listings with gems.
    /// </summary>
    public PurchaseManager PurchaseManager { get; private set; }

    public static InAppPurchaseManager Create()
    {
        return new InAppPurchaseManager();
    }

    /// <summary>
    /// Starts on the default storefront, the one PurchaseManager maps until live operations pick
    /// another, and has PurchaseManager load the storefronts once the services are up.
    /// </summary>
    public void Init()
    {
        CurrentStorefront = new Storefront { StorefrontId = "Default" };
        PurchaseManager = new PurchaseManager();
        PurchaseManager.LoadData();
    }

    /// <summary>
    /// Product ids are the same on every platform this build serves.
    /// </summary>
    public static string GetProductIdForCurrentPlatform(string productId)
    {
        return productId;
    }

    /// <summary>
    /// The product with its local price, or null while the storefront has no listing for it.
    /// </summary>
    public StoreProduct GetInAppProduct(string productId)
    {
        if (!CommonServiceFactory.ServiceExists<StorefrontsService>())
        {
            return null;
        }

        StoreListingSkuDto listing = CommonServiceFactory.GetService<StorefrontsService>().GetListingByProductId(productId);
        if (listing == null)
        {
            return null;
        }

        InAppPurchaseService billing = CommonServiceFactory.GetService<InAppPurchaseService>();
        return new StoreProduct
        {
            productId = productId,
            price = billing.GetLocalizedPrice(listing),
            currencyCode = billing.GetLocalCurrencyIso(listing)
        };
    }

    public void OnPendingTransactionCompleted(PendingPurchase purchase, EvtaTix.TransactionServer.TransactionResult result)
    {
        EvtaTix.Utilities.DebugLog.LogWarning("Purchase of " + purchase.productId + " credited by the server: " + result.Successful);
    }
}
