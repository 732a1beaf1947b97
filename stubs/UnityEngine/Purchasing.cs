// Stand-in for Unity IAP (UnityEngine.Purchasing), the billing service: the products asked for
// initialise, each with a price; a purchase is answered unpaid (OnPurchaseFailed, PaymentDeclined).
// Only a test's own call to TestStore.DeliverPurchase makes the store hand over a receipt.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule { }

    public interface IStoreExtension { }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable = 0, NonConsumable = 1, Subscription = 2 }

    public enum PurchaseProcessingResult { Complete = 0, Pending = 1 }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled,
        PaymentDeclined, DuplicateTransaction, Unknown
    }

    public enum InitializationFailureReason { PurchasingUnavailable = 0, NoProductsAvailable = 1, AppNotKnown = 2 }

    public class ProductDefinition
    {
        public ProductDefinition(string id, string storeSpecificId, ProductType type) { this.id = id; this.storeSpecificId = storeSpecificId; this.type = type; }
        public ProductDefinition(string id, ProductType type) : this(id, id, type) { }

        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }
    }

    public class ProductMetadata
    {
        public ProductMetadata(string priceString, string title, string description, string currencyCode, decimal localizedPrice)
        {
            localizedPriceString = priceString;
            localizedTitle = title;
            localizedDescription = description;
            isoCurrencyCode = currencyCode;
            this.localizedPrice = localizedPrice;
        }

        public string localizedPriceString { get; private set; }
        public string localizedTitle { get; private set; }
        public string localizedDescription { get; private set; }
        public string isoCurrencyCode { get; private set; }
        public decimal localizedPrice { get; private set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
        }

        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; internal set; }
        /// <summary>
        /// Always true here; Unity IAP reports whether the store currently offers the product.
        /// </summary>
        public bool availableToPurchase { get { return true; } }
        public string receipt { get; internal set; }
        public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }
        public string transactionID { get; internal set; }

        public override string ToString() { return definition.id; }
    }

    public class ProductCollection
    {
        private readonly List<Product> _products;

        internal ProductCollection(List<Product> products) { _products = products; }

        public Product[] all { get { return _products.ToArray(); } }
        public HashSet<Product> set { get { return new HashSet<Product>(_products); } }
        public Product WithID(string id) { return _products.FirstOrDefault(p => p.definition.id == id); }
        public Product WithStoreSpecificID(string id) { return _products.FirstOrDefault(p => p.definition.storeSpecificId == id); }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
        public Product purchasedProduct { get; private set; }
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule Module = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() { return Module; }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Definitions = new List<ProductDefinition>();

        private ConfigurationBuilder() { }

        /// <summary>
        /// The modules passed in are ignored, so the store is the same whichever module is given.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

        public HashSet<ProductDefinition> products { get { return new HashSet<ProductDefinition>(Definitions); } }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            Definitions.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // The listener is called back before this returns; Unity IAP answers later,
            // asynchronously.
            TestStore.Open(listener, builder.Definitions);
        }
    }

    /// <summary>The stand-in store. Prices are the stand-in's own; a purchase is declined unless a test delivers it.</summary>
    public sealed class TestStore : IStoreController, IExtensionProvider
    {
        /// <summary>The price every product is listed at.</summary>
        public const decimal ListPrice = 0.99m;

        private static TestStore _current;
        private readonly IStoreListener _listener;
        private readonly List<Product> _products;

        private TestStore(IStoreListener listener, IEnumerable<ProductDefinition> definitions)
        {
            _listener = listener;
            // The title and description are the product id, and every product costs ListPrice in
            // USD, where Unity IAP takes these from the store.
            _products = definitions.Select(d => new Product(d, new ProductMetadata("$" + ListPrice.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), d.id, d.id, "USD", ListPrice))).ToList();
        }

        internal static void Open(IStoreListener listener, IEnumerable<ProductDefinition> definitions)
        {
            _current = new TestStore(listener, definitions);
            if (_current._products.Count == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
            else listener.OnInitialized(_current, _current);
        }

        public ProductCollection products { get { return new ProductCollection(_products); } }

        public void InitiatePurchase(string productId) { InitiatePurchase(products.WithID(productId)); }

        public void InitiatePurchase(Product product)
        {
            if (product == null)
            {
                _listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }

        /// <summary>
        /// Does nothing; in Unity IAP this finishes a purchase left Pending.
        /// </summary>
        public void ConfirmPendingPurchase(Product product) { }

        /// <summary>
        /// Gives null for every extension type, where Unity IAP gives the running store's
        /// implementation.
        /// </summary>
        public T GetExtension<T>() where T : IStoreExtension { return default(T); }

        /// <summary>For tests only: the store hands the listener a purchase of the product with this receipt.</summary>
        public static PurchaseProcessingResult DeliverPurchase(string productId, string receipt, string transactionId = null)
        {
            if (_current == null) throw new InvalidOperationException("UnityPurchasing.Initialize has not been called");
            Product product = _current.products.WithID(productId) ?? throw new ArgumentException("no product " + productId);
            product.receipt = receipt;
            product.transactionID = transactionId;
            return _current._listener.ProcessPurchase(new PurchaseEventArgs(product));
        }
    }
}
