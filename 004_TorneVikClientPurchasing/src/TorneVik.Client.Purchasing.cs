/*
 * Defines purchase problem codes and registers the in-app purchase and storefront services, which
 * share one coroutine runner.
 */
using UnityEngine;
using TorneVik.Client.Services;
using TorneVik.Common;

namespace TorneVik.Client.Purchasing
{
    /// <summary>
    /// Indicates a problem that occurred during a purchase
    /// </summary>
    public enum PurchaseProblem
    {
        PurchasingDisabled,
        CannotPurchaseInEditor,
        MissingReceipt,
        MalformedReceipt,
        ApiError,
        NativeStorePurchaseFailure,
    }

    public static class TorneVikPurchasingService
    {
        /// <summary>
        /// InAppPurchaseService is registered first; StorefrontsService starts its coroutines as
        /// soon as it is constructed.
        /// </summary>
        public static void Initialize(MonoBehaviour coroutineRunner)
        {
            CommonServiceFactory.Register(new InAppPurchaseService(coroutineRunner));
            CommonServiceFactory.Register(new StorefrontsService(coroutineRunner));
        }
    }
}
