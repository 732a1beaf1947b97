/*
 * Wraps Unity IAP as a store listener that registers consumable products, starts purchases and
 * forwards each completed store transaction to the game server for crediting. Initialize must run
 * first: it registers the products and starts a 20-second timeout, and later OnInitialized or
 * OnInitializeFailed set the controller or the disabled flag that IsInitialized reads.
 * SetStoreListings fills a lookup from store product id to listing, so transactions that arrive
 * without a Purchase call in this session can still be matched. ProcessPurchase turns the platform
 * receipt into a PurchaseRequest and queues it on the network service. On the server reply it
 * updates inventory and raises a credited event, and problems at any stage go out through
 * RaiseProblem as a shared domain event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using TorneVik.Client.Services;
using TorneVik.Common;

namespace TorneVik.Client.Purchasing
{
	public class InAppPurchaseService : IStoreListener
	{
		private static readonly ILogger Logger = LogManager.Instance.GetLogger();

		/// <summary>
		/// Localized price strings keyed by store product id, filled in OnInitialized and read by
		/// GetLocalizedPrice.
		/// </summary>
		private readonly Dictionary<string, string> _localizedPrices = new Dictionary<string, string>();
        /// <summary>
        /// Listings keyed by IapSku from SetStoreListings; ProcessPurchase looks here when no
        /// purchase was started in this session.
        /// </summary>
        private readonly Dictionary<string, StoreListingSkuDto> _listingsByProductId = new Dictionary<string, StoreListingSkuDto>();
        /// <summary>
        /// One event instance is reused by every RaiseProblem call, so a handler that keeps a
        /// reference sees its fields change with the next problem.
        /// </summary>
        private readonly PurchaseProblemEvent _purchaseProblemEvent = new PurchaseProblemEvent();

        private IStoreController _controller;
        private IExtensionProvider _extensions;
		private bool _isPurchasingDisabled;
		/// <summary>
		/// Set by Purchase and kept afterwards; while it is null, ProcessPurchase treats an
		/// incoming transaction as a restore and looks the listing up.
		/// </summary>
		private StoreListingSkuDto _listingBeingPurchased;
        private string _currentContext;

		/// <summary>
		/// Hosts the initialization timeout coroutine, since this class is not a MonoBehaviour
		/// itself.
		/// </summary>
		private readonly MonoBehaviour _coroutineRunner;
		internal InAppPurchaseService(MonoBehaviour coroutineRunner)
		{
			_coroutineRunner = coroutineRunner;
		}

        public void Initialize(IEnumerable<String> productIds)
		{
			if (productIds == null)
			{
				throw new ArgumentException("productIds cannot be null");
			}

			if (Logger.IsEnabled(LogLevel.Trace))
			{
				Logger.Trace(string.Format("InAppPurchaseManager: Initializing with {0} products", productIds.Count()));
			}

			// In the editor no store is contacted; the disabled flag alone makes IsInitialized
			// true and makes Purchase report PurchasingDisabled.
			if (IsRunningInEditor)
			{
				_isPurchasingDisabled = true;
				return;
			}

			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			foreach(var productId in productIds)
			{
				// Null ids and ids containing "test" in any letter case are skipped, e.g.
				// "Gems_TEST_1"; every other id is registered as a consumable.
				if(productId != null && !productId.ToLower().Contains("test"))
				{
					builder.AddProduct(productId, ProductType.Consumable);
				}
			}

			// Unity IAP answers asynchronously through OnInitialized or OnInitializeFailed on this
			// object.
			UnityPurchasing.Initialize(this, builder);

			// Started after the request, so a store that never answers leaves purchasing disabled
			// once the timeout ends.
			_coroutineRunner.StartCoroutine(TimeoutInitialization());
		}

        public void SetStoreListings(IEnumerable<StoreListingSkuDto> skus)
        {
            // Uses the same "test" filter as Initialize; a later listing with the same IapSku
            // replaces an earlier one.
            foreach(StoreListingSkuDto sku in skus)
            {
				if(sku.IapSku != null && !sku.IapSku.ToLower().Contains("test"))
				{
					_listingsByProductId[sku.IapSku] = sku;
				}
            }
        }

		public string GetLocalizedPrice(StoreListingSkuDto listing)
		{
			string localizedPrice = null;
			// The cached store price wins. Only when the store gave none does the code build a
			// dollar string from the first debit adjustment. A null listing or IapSku returns null
			// with no warning.
			if (listing != null && listing.IapSku != null && !_localizedPrices.TryGetValue(listing.IapSku, out localizedPrice))
			{
				Logger.Warn(string.Format("InAppPurchaseManager: Displaying USD for price [{0}] because 3rd party store hasn't provided localized price for item [{1}]", listing.Name, listing.IapSku));
				if ((listing.Debit?.Adjustments != null) && ( listing.Debit.Adjustments.Count > 0))
                    localizedPrice = $"${(listing.Debit.Adjustments[0].Quantity / 100.0):n2}";
			}
			return localizedPrice;
		}

		public decimal GetLocalizedPriceDecimal(StoreListingSkuDto listing)
		{
			if (listing?.IapSku == null)
			{
				Logger.Warn("InAppPurchaseManager: Cannot get a localized price for null listing, returning 0.");
				return 0.0M;
			}

			if (_controller == null)
			{   
				Logger.Warn("InAppPurchaseManager: Cannot get a localized price without store controller, returning 0.");
				return 0.0M;
			}

			// Reads live product metadata from the controller rather than the cached strings; a
			// missing controller or product gives zero.
			var data = _controller.products.all.FirstOrDefault(productToCheck => productToCheck.definition.id == listing.IapSku);
			if (data == null)
			{
				Logger.Warn(string.Format("InAppPurchaseManager: Failed to get a localized price for listing '{0}', returning 0.", listing.Name));
				return 0.0M;
			}

			return data.metadata.localizedPrice;
		}

		public string GetLocalCurrencyIso(StoreListingSkuDto listing)
		{
			if (listing?.IapSku == null)
			{
				return null;
			}

			if (_controller == null)
			{
				Logger.Warn("InAppPurchaseManager: Cannot get a localized price without store controller, returning null.");
				return null;
			}

			// Same lookup as GetLocalizedPriceDecimal, but it yields the ISO currency code, and
			// null stands for every failure.
			var data = _controller.products.all.FirstOrDefault(productToCheck => productToCheck.definition.id == listing.IapSku);
			if (data == null)
			{
				Logger.Warn(string.Format("InAppPurchaseManager: Failed to get a localized currency for listing '{0}', returning null.", listing.Name));
				return null;
			}

			return data.metadata.isoCurrencyCode;
		}

		/// <summary>
		/// AnalyticsTracker is optional, but the two JSON delegates are called without null checks
		/// while receipts are processed, so they must be set before any purchase completes.
		/// </summary>
		public Action<string, Dictionary<string, object>> AnalyticsTracker { get; set; }
		public Func<string, Dictionary<string, object>> DeserializeFromJson { get; set; }
		public Func<Dictionary<string, object>, string> SerializeToJson { get; set; }

        /// <summary>
        /// Chooses the "sandbox" environment label over "production" for receipts sent from
        /// non-Android platforms.
        /// </summary>
        public bool IsAdhocProvisioningProfile { get; set; }


		/// <summary>
		/// Starts a store purchase only once the controller and extensions exist, and before that
		/// the call does nothing. onError is called only in the disabled case.
		/// </summary>
		public void Purchase(StoreListingSkuDto listing, string context, Action<PurchaseProblem> onError=null)
		{
			if(_isPurchasingDisabled)
			{
				RaiseProblem(PurchaseProblem.PurchasingDisabled, onError, null);
			}

			if (_controller != null && _extensions != null)
			{
				AnalyticsTracker?.Invoke("purchase_initiated", new Dictionary<string, object> { { "context", context }, { "store_sku", listing.IapSku } });
				// Remembered so ProcessPurchase can match the store callback to this listing and
				// context.
				_listingBeingPurchased = listing;
				_currentContext = context;
				_controller.InitiatePurchase(listing.IapSku);
			}
		}

		public bool IsInitialized
		{
			get
			{
				// Also true after an editor start, a failed initialization or a timeout, because
				// each of those sets the disabled flag.
				return _isPurchasingDisabled || _controller != null; //return false when not initialized
			}
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			Logger.Debug("InAppPurchaseManager: Initialized");
			_controller = controller;
			_extensions = extensions;

			// Clearing the flag here means a success that arrives after the 20-second timeout
			// still enables purchasing.
			_isPurchasingDisabled = false; //mark that product purchasing has been initialized.

			foreach (var product in _controller.products.all) //using this to set localized prices
			{
				if (product.metadata != null)
				{
					_localizedPrices[product.definition.id] = product.metadata.localizedPriceString;
				}
			}
		}

		public void OnInitializeFailed(InitializationFailureReason error)
		{
			Logger.Warn(string.Format("InAppPurchaseManager: Purchasing initialization failed with error: {0}", error));
			_isPurchasingDisabled = true; //Failed to initialized product purchasing. Disabling purchasing
		}

		/// <summary>
		/// Every path returns Complete, so the store finishes the transaction at once, while
		/// crediting happens later in the queued request's callback.
		/// </summary>
		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
		{
			// quiet marks a transaction not started by Purchase in this session; it suppresses the
			// attempted event and the API error problem.
			bool quiet = false;
			if (_listingBeingPurchased == null)
			{
				quiet = true;
				Logger.Warn("InAppPurchaseManager: No store listing is currently set to be purchased, so finding one. This is normal only in the case of restoring purchases or completing abandoned transactions from past sessions...");

				// An unknown product is logged and completed without contacting the server.
				if (!_listingsByProductId.TryGetValue(e.purchasedProduct.definition.id, out _listingBeingPurchased))
				{
					Logger.Warn("Was unable to find product identifier [" + e.purchasedProduct.definition.id + "] for purcahse");
					return PurchaseProcessingResult.Complete;
				}
			}

			Logger.Debug("InAppPurchaseManager: Purchasing listing name [" + _listingBeingPurchased.Name + "]");

			if (IsRunningInEditor)
			{
				RaiseProblem(PurchaseProblem.CannotPurchaseInEditor);
				return PurchaseProcessingResult.Complete;
			}

			if (!quiet)
			{
				DomainEvents.Raise(new PurchaseAttemptedEvent() { Listing = _listingBeingPurchased, Context = _currentContext });
			}
			// Taken before the request is queued and passed to UpdateInventory along with the
			// server's inventory.
			var requestTime = DateTime.UtcNow;

			if (Logger.IsEnabled(LogLevel.Trace))
			{
				Logger.Trace("InAppPurchaseManager: ProcessPurchase received " + e.purchasedProduct);
				Logger.Trace("InAppPurchaseManager: ProcessPurchase receipt = [" + e.purchasedProduct.receipt + "]");
			}

			PurchaseRequest request;
			if (Application.platform == RuntimePlatform.Android)
			{
				// The Android receipt holds a Payload JSON string, which itself holds the json and
				// signature fields sent to the server.
				GoogleReceipt actualReceipt = DeserializeGoogleReceipt(e.purchasedProduct.receipt);
				request = new PurchaseRequest
				{
					StoreListingName = _listingBeingPurchased.Name,
					StoreReceiptData = actualReceipt.Json,
                    StoreReceiptSignature = actualReceipt.Signature
				};
			}
			else
			{
                if (String.IsNullOrEmpty(e?.purchasedProduct?.receipt))
                {
					Logger.Error("InAppPurchaseManager: Missing receipt data for purchase");
					RaiseProblem(PurchaseProblem.MissingReceipt);
					return PurchaseProcessingResult.Complete;
				}

				// Other platforms send the Payload as Base64ReceiptData with an environment label;
				// TransactionID is copied only when present.
				var outerObject = DeserializeFromJson(e.purchasedProduct.receipt);
				if(!outerObject.ContainsKey("Payload"))
				{
					Logger.Error("InAppPurchaseManager: Malformed receipt data for purchase");
					RaiseProblem(PurchaseProblem.MalformedReceipt);
					return PurchaseProcessingResult.Complete;
				}
				var transaction = new Dictionary<string, object>
				{
					{"Base64ReceiptData", outerObject["Payload"].ToString()}
				};

				transaction["environment"] = IsAdhocProvisioningProfile ? "sandbox" : "production";

				request = new PurchaseRequest
				{
					StoreListingName = _listingBeingPurchased.Name,
					StoreReceiptData = SerializeToJson(transaction),
				};

				if (outerObject.ContainsKey("TransactionID"))
				{
					request.TransactionId = outerObject["TransactionID"].ToString();
				}

				if (Logger.IsEnabled(LogLevel.Trace))
				{
					Logger.Trace($"InAppPurchaseManager: Using Apple store environment [{transaction["environment"]} for TransactionId [{request.TransactionId}]");
				}
			}

			// This mismatch only produces a trace log; processing continues either way.
			if (_listingBeingPurchased.IapSku != e.purchasedProduct.definition.storeSpecificId && Logger.IsEnabled(LogLevel.Trace))
			{
				Logger.Trace($"InAppPurchaseManager: You did not purchase or already purchased this sku: {e.purchasedProduct.definition.storeSpecificId}");
			}

			NetworkService.QueueNetworkRequest(
				CommonServiceFactory.GetService<NetworkRequestFactory>().TorneVikPurchase(request, response =>
				{
					// A null or failed response credits nothing, and the problem is raised only
					// for non-quiet transactions.
					if (response == null || response.Error != null)
					{
						if (response == null)
						{
							Logger.Error("InAppPurchaseManager: Null response from Purchase");
						}
						else
						{
							Logger.Warn(string.Format("InAppPurchaseManager: Error response from purchasing API: {0}", response.Error.Message));
						}

						if (!quiet)
						{
							RaiseProblem(PurchaseProblem.ApiError);
						}
					}
					else
					{
						int quantity = 0;
						// PriceInCents is the first debit adjustment's Quantity times 100, e.g. 5
						// gives 500, or 0 when there is no debit adjustment.
						if((_listingBeingPurchased.Debit?.Adjustments != null) && (_listingBeingPurchased.Debit.Adjustments.Count > 0))
                            quantity = _listingBeingPurchased.Debit.Adjustments[0].Quantity * 100;
						var creditedEvent = new PurchaseCreditedEvent()
						{
							StoreSkuId = _listingBeingPurchased.Name,
							ProductId = _listingBeingPurchased.IapSku,
							StorefrontName = "",
							PriceInCents = quantity
						};

						// Adjustments reported by the server are preferred; otherwise the
						// listing's own Credit is used.
						if (response.Data != null && response.Data.TransactionResponse != null && response.Data.TransactionResponse.Adjustments != null)
						{
							creditedEvent.Adjustments = response.Data.TransactionResponse.Adjustments;
							Logger.Info("InAppPurchaseManager: Credited with " + creditedEvent.Adjustments.Adjustments.Count);
						}
						else
						{
							Logger.Warn("InAppPurchaseManager: Successful purchase had no inventory adjustments");
							if (_listingBeingPurchased != null)
							{
								creditedEvent.Adjustments = _listingBeingPurchased.Credit;
							}
						}

						// Inventory is updated before the credited event is raised.
						var newInventory = new Inventory(response.Data.TransactionResponse.Inventory);
						CommonServiceFactory.GetService<InventoryService>().UpdateInventory(newInventory, requestTime, true);
						DomainEvents.Raise(creditedEvent);
					}
				}));

			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
		{
			Logger.Warn(string.Format("InAppPurchaseManager: Purchase failed: {0}", p));
			// The native failure reason travels in the problem event; no per-call listener is
			// invoked.
			RaiseProblem(PurchaseProblem.NativeStorePurchaseFailure, null, p);
		}

		/// <summary>
		/// Waits 20 seconds, then disables purchasing if neither initialization callback has set
		/// the controller or the flag by then.
		/// </summary>
		private IEnumerator TimeoutInitialization()
		{
			yield return new WaitForSeconds(20.0f);
			if (!IsInitialized)
			{
				Logger.Warn("InAppPurchaseManager: Purchasing initialization timed out");
				_isPurchasingDisabled = true;
			}
		}
		/// <summary>
		/// Signed purchase data and its signature taken from an Android receipt.
		/// </summary>
		public class GoogleReceipt
		{
			public string Json { get; set; }
			public string Signature { get; set; }
		}

		/// <summary>
		/// Returns null when Payload, json or signature is missing or when parsing throws; the
		/// exception is logged, not rethrown.
		/// </summary>
		private GoogleReceipt DeserializeGoogleReceipt(string data)
		{
		    GoogleReceipt receipt = null;
		    try
		    {
		        var outerObject = DeserializeFromJson(data);
		        if (outerObject.ContainsKey("Payload"))
		        {
		            var innerJsonAsString = outerObject["Payload"].ToString();
		            var innerObject = DeserializeFromJson(innerJsonAsString);

		            if (innerObject.ContainsKey("json") && innerObject.ContainsKey("signature"))
		            {
		                receipt = new GoogleReceipt
		                {
		                    Json = innerObject["json"].ToString(),
		                    Signature = innerObject["signature"].ToString()
		                };
		            }
		        }
		    }
		    catch (Exception ex)
		    {
		        Logger.Error("InAppPurchaseManager: Failed to interpret purchase response from Google Play:" + ex.Message);
		    }
		    return receipt;
		}

		/// <summary>
		/// Updates the shared event, raises it to domain event handlers, then calls the optional
		/// per-call listener.
		/// </summary>
		private void RaiseProblem(PurchaseProblem problem, Action<PurchaseProblem> listener=null, PurchaseFailureReason? failureReason = null)
		{
			_purchaseProblemEvent.Problem = problem;
			_purchaseProblemEvent.NativeFailureReason = failureReason;
			DomainEvents.Raise(_purchaseProblemEvent);

			if(listener != null)
			{
				listener(problem);
			}
		}

		private bool IsRunningInEditor
		{
			get
			{
				// Any of the three desktop editor platforms counts; player builds running on those
				// systems do not.
				return Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.LinuxEditor;
			}
		}
	}
}
