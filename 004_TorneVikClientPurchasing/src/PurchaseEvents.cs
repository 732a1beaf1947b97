/*
 * Domain event payloads from the purchase service: an attempt for a transaction started in this
 * session, a credit after the server accepts it, and a problem carrying an optional native store
 * failure reason.
 */
using TorneVik.Common;
using UnityEngine.Purchasing;

namespace TorneVik.Client.Purchasing
{
	public class PurchaseAttemptedEvent : IDomainEvent
	{
		public StoreListingSkuDto Listing { get; set; }
        public string Context { get; set; }
    }

	public class PurchaseCreditedEvent : IDomainEvent
	{
		public int PriceInCents { get; set; }
		public string StorefrontName { get; set; }
		public string ProductId { get; set; }
		public string StoreSkuId { get; set; }
		public InventoryAdjustmentDto Adjustments { get; set; }
	}

	public class PurchaseProblemEvent : IDomainEvent
	{
		public PurchaseProblem Problem { get; set; }
		public PurchaseFailureReason? NativeFailureReason { get; set; }

		public override string ToString()
		{
			// A missing reason prints as empty parentheses, e.g. "ApiError ()".
			return string.Format("{0} ({1})", Problem, NativeFailureReason);
		}
	}
}
