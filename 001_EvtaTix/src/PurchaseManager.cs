/*
 * Loads store data once the service layer is initialized and the user is logged in, then answers
 * price and quantity questions about booster listings and sends gem purchases. LoadData starts a
 * coroutine that defines two remote variables, tags the analytics profile with the user id, and
 * initializes purchasing. It then feeds the variable values to the storefronts service and wires
 * analytics and JSON hooks into the in-app purchase service. After the first listings arrive, it
 * registers them as bundles, raises a store-updated event, and registers them again on each
 * storefront change. Booster queries pick the pre-level or in-level storefront from the
 * commodity's booster type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Newtonsoft.Json;
using EvtaTix.Leaderboards;
using EvtaTix.Match.Core;
using EvtaTix.Store;
using Cymetec;
using SimpleJSON;
using UnityEngine;
using TorneVik.Client.Purchasing;
using TorneVik.Client.Services;
using TorneVik.Common;
using TorneVik.MatchProto.Booster;
using LineItemAdjustmentDto = TorneVik.Common.LineItemAdjustmentDto;

public class PurchaseManager
{
	/// <summary>
	/// Storefront names passed to GetSkusForStorefront; the two booster names are chosen per
	/// commodity by the booster query methods.
	/// </summary>
	public const string MainStorefront = "Main";
	public const string PreLevelBoostersStorefront = "PreLevelBoosters";
	public const string InLevelBoostersStorefront = "InLevelBoosters";

	/// <summary>
	/// Remote variables created in Init_Routine, so they stay null until that coroutine passes its
	/// first wait.
	/// </summary>
	LeanplumSDK.Var<string> _storefrontMappingNameVariable;
	LeanplumSDK.Var<string> _scheduledStorefrontsVariable;

	public void LoadData()
	{
		// PurchaseManager has no base type, so the game manager singleton hosts the coroutine, and
		// LoadData returns before any setup has run.
		SingletonGameObject<GameManager>.Instance.StartCoroutine(Init_Routine());
	}

	private IEnumerator Init_Routine()
	{
		yield return new WaitUntil(() => TorneVikServices.IsInitialized);
		
		// These defaults are the values read until the experiments platform has loaded its
		// variables.
		_storefrontMappingNameVariable = LeanplumSDK.Var.Define("StorefrontMapping", "Default");
		_scheduledStorefrontsVariable = LeanplumSDK.Var.Define("ScheduledStoreFronts", string.Empty);

		yield return new WaitUntil(() => UserService.Instance.IsLoggedIn);

		// The invariant culture keeps the id string the same whatever the device locale is.
		CymetecPlatform.Instance.SetProfileUserId(UserService.Instance.User.Id.ToString(CultureInfo.InvariantCulture), true);
		TorneVikPurchasingService.Initialize(SingletonGameObject<GameManager>.Instance);

		TorneVik.Client.Purchasing.StorefrontsService storefrontsService = TorneVik.Common.CommonServiceFactory.GetService<TorneVik.Client.Purchasing.StorefrontsService>();

		// The immediate push covers variables that loaded before this point, and the handler added
		// below covers later loads.
		if (CymetecPlatform.Instance.experimentsService.AreVariablesLoaded)
		{
			storefrontsService.UpdateVariables(_storefrontMappingNameVariable.Value, _scheduledStorefrontsVariable.Value);
		}

		CymetecPlatform.Instance.OnVariablesLoaded += () => storefrontsService.UpdateVariables(_storefrontMappingNameVariable.Value, _scheduledStorefrontsVariable.Value);

		InAppPurchaseService inAppPurchaseService = TorneVik.Common.CommonServiceFactory.GetService<TorneVik.Client.Purchasing.InAppPurchaseService>();

		// Analytics events from purchases go to the platform's custom event tracker, and JSON
		// conversion uses Newtonsoft.
		inAppPurchaseService.AnalyticsTracker = (name, parms) => CymetecPlatform.Instance.TrackCustomEvent(name, parms, false);
		inAppPurchaseService.DeserializeFromJson = JsonConvert.DeserializeObject<Dictionary<string, object>>;
		inAppPurchaseService.SerializeToJson = JsonConvert.SerializeObject;

		// This waits until at least one listing exists; while there are none, no bundles are
		// registered and no event is raised.
		yield return new WaitUntil(() => storefrontsService.AllListings.Any());

		// Current listings are registered before subscribing, so the first data is in place even
		// if no change event ever fires.
		HandleStorefrontsChanged();
		Events.Instance.Raise(new StoreDataUpdatedEvent());
		storefrontsService.OnStorefrontsChanged += HandleStorefrontsChanged;
	}

	private void HandleStorefrontsChanged()
	{
		TorneVik.Client.Purchasing.StorefrontsService storefrontsService = TorneVik.Common.CommonServiceFactory.GetService<TorneVik.Client.Purchasing.StorefrontsService>();

		foreach (StoreListingSkuDto storefrontListing in storefrontsService.AllListings)
		{
			// Every call wraps each listing again; how a repeated bundle is treated is left to
			// RegisterBundle.
			GameStoreData.Instance.RegisterBundle(new BundleInfo(storefrontListing));
		}
	}

	/// <summary>
	/// Get All Listings For Store
	/// </summary>
	private void UpdateStore()
	{
		TorneVik.Common.CommonServiceFactory.GetService<TorneVik.Client.Purchasing.StorefrontsService>().UpdateStoreListingsAsync();
	}

	/// <summary>
	/// Get the listing that credits a particular commodity / Booster
	/// </summary>
	public StoreListingSkuDto GetListing(string storefront, string commodityKey)
	{
		IEnumerable<StoreListingSkuDto> list = TorneVik.Common.CommonServiceFactory.GetService<TorneVik.Client.Purchasing.StorefrontsService>().GetSkusForStorefront(storefront);

		// Returns the first listing whose credit has an adjustment for commodityKey, or null when
		// the storefront gives null or nothing matches.
		return list?.FirstOrDefault(listing => listing.Credit?.Adjustments != null && listing.Credit.Adjustments.Any(adj => adj.CommodityKey == commodityKey));
	}

	public StoreListingSkuDto GetListing(string name)
	{
		return TorneVik.Common.CommonServiceFactory.GetService<TorneVik.Client.Purchasing.StorefrontsService>().GetListing(name);
	}

	/// <summary>
	/// Finds the listing that credits the booster and returns the quantity of its "Gem" debit; for
	/// example, a debit of Gem ×20 returns 20. A missing listing or gem debit logs an error and
	/// returns 0.
	/// </summary>
	public int GetBoosterPurchaseGemCost(string commodityKey)
	{
		string storeCategory = BoosterUtils.IsBoosterTypePreLevel(InventoryUtils.GetBoosterTypeForCommodityKey(commodityKey))
			? PreLevelBoostersStorefront
			: InLevelBoostersStorefront;

		StoreListingSkuDto listing = GetListing(storeCategory, commodityKey);

		if (listing != null)
		{
			LineItemAdjustmentDto adjustment = listing.Debit.Adjustments.Find((i) =>
			{
				return i.CommodityKey == "Gem";
			});

			if (adjustment != null)
			{
				return adjustment.Quantity;
			}
			else
			{
				Debug.LogErrorFormat("No gems to debit in Adjustments found for {0}", commodityKey);

				return 0;
			}
		}
		else
		{
			Debug.LogErrorFormat("No store listing found for {0}", commodityKey);

			return 0;
		}
	}

	/// <summary>
	/// Uses the same lookup but returns the quantity credited of the commodity itself, so a listing
	/// that credits 3 of the key returns 3. A missing listing or credit logs an error and returns
	/// 0.
	/// </summary>
	public int GetBoosterQuantityCreditForPurchase(string commodityKey)
	{
		string storeCategory = BoosterUtils.IsBoosterTypePreLevel(InventoryUtils.GetBoosterTypeForCommodityKey(commodityKey))
			? PreLevelBoostersStorefront
			: InLevelBoostersStorefront;

		StoreListingSkuDto listing = GetListing(storeCategory, commodityKey);

		if (listing != null)
		{
			LineItemAdjustmentDto adjustment = listing.Credit.Adjustments.Find((i) =>
			{
				return i.CommodityKey == commodityKey;
			});

			if (adjustment != null)
			{
				return adjustment.Quantity;
			}
			else
			{
				Debug.LogErrorFormat("No commodity to credit in Adjustments found for {0}", commodityKey);

				return 0;
			}
		}
		else
		{
			Debug.LogErrorFormat("No store listing found for {0}", commodityKey);

			return 0;
		}
	}

	/// <summary>
	/// Buys the named listing with gems through a queued network request. On success it passes the
	/// credited adjustments to callback and refreshes the inventory; a null or failed response is
	/// only logged, and callback is not invoked.
	/// </summary>
	public void PurchaseWithGems(string name, Action<TorneVik.Common.InventoryAdjustmentDto> callback = null)
	{
		var request = TorneVik.Common.CommonServiceFactory.GetService<PantheonNetworkRequestFactory>()
			.TorneVikPurchaseInternal(name, (TorneVik.Common.Response<TorneVik.Common.PurchaseResponse> response) =>
		{
			if (response == null)
			{
				Debug.LogWarning("Null response for stores data, will retry...");
			}
			else if (response.Error != null)
			{
				Debug.LogError("Error getting stores data, will retry: " + response.Error);
			}
			else
			{
				callback?.Invoke(response.Data.PurchasedStoreListing.Credit);

				// inventory needs to be updated and boosters need to be reloaded
				RequestManager.UpdateInventory(null);
			}
		});

		NetworkService.QueueNetworkRequest(request);
	}
}
