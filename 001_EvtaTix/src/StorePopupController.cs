using System.Collections.Generic;
using System.Linq;
using EvtaTix.Store;
using I2.Loc;
using TorneVik.Client.Purchasing;
using TorneVik.Client.Services;
using TorneVik.Common;
using UnityEngine;

/// <summary>
/// The store: the main storefront's listings, either the gem packs bought with money or the items
/// bought with gems. The popup that opened it for want of funds is told on close whether a
/// purchase went through.
/// </summary>
public class StorePopupController : PopupController
{
	[SerializeField]
	private StoreItemListView _storeItems;

	private string _context;
	private bool _hardCurrency;
	private StorePopupEventHandler _handler;
	private bool _purchaseSucceeded;

	private IDomainEventHandler<PurchaseCreditedEvent> _purchaseCreditedHandler;
	private IDomainEventHandler<PurchaseProblemEvent> _purchaseProblemHandler;

	/// <summary>
	/// context names where the store was opened from; hardCurrency picks the gem packs rather than
	/// the items bought with gems.
	/// </summary>
	public StorePopupController Init(string context, bool hardCurrency = true, StorePopupEventHandler handler = null)
	{
		_context = context;
		_hardCurrency = hardCurrency;
		_handler = handler;

		_purchaseCreditedHandler = DomainEvents.RegisterDomainEventHandler<PurchaseCreditedEvent>(OnPurchaseCredited);
		_purchaseProblemHandler = DomainEvents.RegisterDomainEventHandler<PurchaseProblemEvent>(OnPurchaseProblem);

		Init();
		ShowListings();
		return this;
	}

	public override void OnDestroy()
	{
		if (_purchaseCreditedHandler != null)
		{
			DomainEvents.UnregisterDomainEventHandler(_purchaseCreditedHandler);
		}

		if (_purchaseProblemHandler != null)
		{
			DomainEvents.UnregisterDomainEventHandler(_purchaseProblemHandler);
		}

		base.OnDestroy();
	}

	public override void OnCancel()
	{
		base.OnCancel();
		if (_handler == null)
		{
			return;
		}

		if (_purchaseSucceeded)
		{
			_handler.StorePopupPurchaseSucceeded();
		}
		else
		{
			_handler.StorePopupPurchaseCanceled();
		}
	}

	private void ShowListings()
	{
		var descriptions = new List<StoreItemDescription>();
		if (CommonServiceFactory.ServiceExists<StorefrontsService>())
		{
			InAppPurchaseService billing = CommonServiceFactory.GetService<InAppPurchaseService>();
			IEnumerable<StoreListingSkuDto> listings = CommonServiceFactory.GetService<StorefrontsService>().GetSkusForStorefront(PurchaseManager.MainStorefront)
				?? Enumerable.Empty<StoreListingSkuDto>();

			foreach (StoreListingSkuDto listing in listings.Where(l => (l.IapSku != null) == _hardCurrency))
			{
				descriptions.Add(new StoreItemDescription
				{
					Title = string.Join(" ", listing.Credit.Adjustments.Select(a => a.Quantity + " " + a.CommodityKey)),
					Price = listing.IapSku != null
						? billing.GetLocalizedPrice(listing)
						: string.Join(" ", listing.Debit.Adjustments.Select(a => a.Quantity + " " + a.CommodityKey)),
					CurrencyPackItemId = listing.Name,
					RewardMap = listing.Credit.Adjustments.ToDictionary(a => a.CommodityKey, a => a.Quantity)
				});
			}
		}

		_storeItems.DataSource = new UIWidgets.ObservableList<StoreItemDescription>(descriptions);

		foreach (StoreItemComponent item in _storeItems.GetComponentsInChildren<StoreItemComponent>())
		{
			StoreItemComponent storeItem = item;
			storeItem.BuyButton.onClick.RemoveAllListeners();
			storeItem.BuyButton.onClick.AddListener(() => OnBuy(storeItem.CurrencyPackItemId));
		}

		RegisterInteractableElements(_storeItems.GetComponentsInChildren<StoreItemComponent>().Select(i => i.BuyButton).ToArray());
	}

	/// <summary>
	/// A pack with an app-store sku goes to the platform store; the others are bought with gems
	/// on the server, or, short of gems, the store opens on its gem packs (as the game's popups do
	/// when the player lacks the store's currency) and nothing is bought.
	/// </summary>
	public void OnBuy(string listingName)
	{
		StoreListingSkuDto listing = CommonServiceFactory.GetService<StorefrontsService>().GetListing(listingName);
		if (listing == null)
		{
			return;
		}

		if (listing.IapSku != null)
		{
			SetInteractablesEnabled(false);
			CommonServiceFactory.GetService<InAppPurchaseService>().Purchase(listing, _context);
			return;
		}

		Inventory inventory = CommonServiceFactory.GetService<InventoryService>().Inventory;
		if (listing.Debit.Adjustments.Any(a => inventory.GetQuantity(a.CommodityKey) < a.Quantity))
		{
			SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>().Init("lowfunds_outfit", true, _handler);
			return;
		}

		PurchaseWithGems(listing);
	}

	private void PurchaseWithGems(StoreListingSkuDto listing)
	{
		SetInteractablesEnabled(false);
		InAppPurchaseManager.Instance.PurchaseManager.PurchaseWithGems(listing.Name, credit =>
		{
			_purchaseSucceeded = true;
			SetInteractablesEnabled(true);
		});
	}

	private void OnPurchaseCredited(PurchaseCreditedEvent msg)
	{
		_purchaseSucceeded = true;
		SetInteractablesEnabled(true);
	}

	private void OnPurchaseProblem(PurchaseProblemEvent msg)
	{
		SetInteractablesEnabled(true);
		SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>().Init(ScriptLocalization.Get("UI_Purchase_Error"), ScriptLocalization.Get("Okay"));
	}
}
