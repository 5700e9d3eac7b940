// Stand-in for Unity IAP (UnityEngine.Purchasing), written from how DrareRia.UnityIapManager and
// LocalizedPrice call it. There is no app store here: LocalStore is this machine's store. It knows the
// localized prices that a run or test gives it (LocalStore.SetPrice); the configured products that have
// a price are available, the others are not. Initialization and purchase results arrive on the next
// frame, as a store answers later. Every purchase is answered unpaid (PaymentDeclined), unless a test's
// own call LocalStore.Approve(productId) lets the next purchase of that product succeed; a successful
// purchase left Pending by the listener stays pending until ConfirmPendingPurchase.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
    public interface IStoreExtension { }
    public interface IStoreConfiguration { }
    public interface IPurchasingModule { }
}

namespace UnityEngine.Purchasing
{
    public enum AppStore { NotSpecified, GooglePlay, AmazonAppStore, UDP, MacAppStore, AppleAppStore, WinRT, fake }
    public enum FakeStoreUIMode { Default, StandardUser, DeveloperUser }
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public static class GooglePlay { public const string Name = "GooglePlay"; }
    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class AmazonApps { public const string Name = "AmazonApps"; }
    public static class MacAppStore { public const string Name = "MacAppStore"; }

    /// <summary>This machine's store: prices, purchases a test lets through, open and confirmed transactions.</summary>
    public static class LocalStore
    {
        /// <summary>The store name written into receipts.</summary>
        public const string Name = "LocalStore";
        internal static readonly Dictionary<string, string> prices = new Dictionary<string, string>();
        internal static readonly HashSet<string> approved = new HashSet<string>();
        internal static readonly List<string> pending = new List<string>();
        internal static readonly List<string> confirmed = new List<string>();
        internal static PurchaseFailureDescription lastFailure;
        internal static int transactions;

        static LocalStore() => Engine.Resetting += Clear;

        public static void SetPrice(string productId, string localizedPriceString) => prices[productId] = localizedPriceString;

        /// <summary>Lets the next purchase of this product succeed (a test's own call; nothing else pays).</summary>
        internal static void Approve(string productId) => approved.Add(productId);

        /// <summary>Product ids whose purchase succeeded and is not confirmed yet.</summary>
        public static IReadOnlyList<string> Pending => pending;
        /// <summary>Product ids whose purchase was confirmed, in order.</summary>
        public static IReadOnlyList<string> Confirmed => confirmed;

        public static void Clear()
        {
            prices.Clear();
            approved.Clear();
            pending.Clear();
            confirmed.Clear();
            lastFailure = null;
        }
    }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }
        public ProductDefinition(string id, string storeSpecificId, ProductType type) { this.id = id; this.storeSpecificId = storeSpecificId; this.type = type; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; }
        public ProductMetadata(string localizedPriceString) { this.localizedPriceString = localizedPriceString; }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        public bool availableToPurchase { get; }
        public string receipt { get; internal set; }
        public string transactionID { get; internal set; }
        public bool hasReceipt => receipt != null;

        internal Product(ProductDefinition definition, ProductMetadata metadata, bool available)
        {
            this.definition = definition;
            this.metadata = metadata;
            availableToPurchase = available;
        }
    }

    public class ProductCollection
    {
        readonly Product[] products;
        internal ProductCollection(Product[] products) { this.products = products; }
        public Product[] all => products;
        public Product WithID(string id) => products.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public class PurchaseFailureDescription
    {
        public string productId { get; }
        public PurchaseFailureReason reason { get; }
        public string message { get; }
        internal PurchaseFailureDescription(string productId, PurchaseFailureReason reason, string message) { this.productId = productId; this.reason = reason; this.message = message; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        void OnInitializeFailed(InitializationFailureReason error, string message);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product, string payload);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        bool simulateAskToBuy { get; set; }
        void RegisterPurchaseDeferredListener(Action<Product> callback);
        void RestoreTransactions(Action<bool> callback);
        void RefreshAppReceipt(Action<string> successCallback, Action errorCallback);
        Dictionary<string, string> GetIntroductoryPriceDictionary();
        void ContinuePromotionalPurchases();
    }

    public interface IGooglePlayStoreExtensions : IStoreExtension
    {
        bool IsPurchasedProductDeferred(Product product);
        void RestoreTransactions(Action<bool> callback);
    }

    public interface ITransactionHistoryExtensions : IStoreExtension
    {
        PurchaseFailureDescription GetLastPurchaseFailureDescription();
    }

    public interface IGooglePlayConfiguration : IStoreConfiguration
    {
        void SetServiceDisconnectAtInitializeListener(Action action);
        void SetDeferredPurchaseListener(Action<Product> action);
    }

    public interface IAppleConfiguration : IStoreConfiguration
    {
        void SetApplePromotionalPurchaseInterceptorCallback(Action<Product> callback);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public FakeStoreUIMode useFakeStoreUIMode { get; set; }
        public bool useFakeStoreAlways { get; set; }
        /// <summary>No platform store on this machine.</summary>
        public AppStore appStore => AppStore.NotSpecified;
        /// <summary>
        /// This stub builds a new module on each call, and appStore is always NotSpecified. Unity
        /// IAP returns one shared module that reports the platform's store.
        /// </summary>
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        sealed class Configuration : IGooglePlayConfiguration, IAppleConfiguration
        {
            public Action serviceDisconnect;
            public Action<Product> deferred, promotional;
            public void SetServiceDisconnectAtInitializeListener(Action action) => serviceDisconnect = action;
            public void SetDeferredPurchaseListener(Action<Product> action) => deferred = action;
            public void SetApplePromotionalPurchaseInterceptorCallback(Action<Product> callback) => promotional = callback;
        }

        readonly Configuration configuration = new Configuration();
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();

        /// <summary>
        /// The same object serves as both IGooglePlayConfiguration and IAppleConfiguration. The
        /// callbacks set on it are stored but never called here. Unity IAP calls them on a service
        /// disconnect, a deferred purchase or an intercepted promotional purchase.
        /// </summary>
        public T Configure<T>() where T : IStoreConfiguration => (T)(object)configuration;

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.RemoveAll(p => p.id == id);
            products.Add(new ProductDefinition(id, id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>On the next frame: the configured products with their prices, or a failure if none is known.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var definitions = builder.products.ToArray();
            Engine.NextFrame(() =>
            {
                var products = definitions.Select(d =>
                {
                    LocalStore.prices.TryGetValue(d.id, out var price);
                    return new Product(d, new ProductMetadata(price ?? ""), price != null);
                }).ToArray();
                if (!products.Any(p => p.availableToPurchase))
                {
                    listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable, "The store knows none of the configured products");
                    return;
                }
                var store = new Store(listener, new ProductCollection(products));
                listener.OnInitialized(store, store);
            });
        }

        sealed class Store : IStoreController, IExtensionProvider, IAppleExtensions, IGooglePlayStoreExtensions, ITransactionHistoryExtensions
        {
            readonly IStoreListener listener;
            public ProductCollection products { get; }
            /// <summary>
            /// Stored but never read by this stub, so no purchase is ever held for approval. With
            /// this set, Unity IAP makes Apple's sandbox hold a purchase as Ask to Buy.
            /// </summary>
            public bool simulateAskToBuy { get; set; }
            Action<Product> deferredListener;

            public Store(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }

            public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

            public void InitiatePurchase(Product product, string payload)
            {
                string id = product.definition.id;
                Engine.NextFrame(() =>
                {
                    if (!product.availableToPurchase) { Fail(product, PurchaseFailureReason.ProductUnavailable, "The product is not on sale"); return; }
                    if (LocalStore.pending.Contains(id)) { Fail(product, PurchaseFailureReason.ExistingPurchasePending, "A purchase of this product is still pending"); return; }
                    if (!LocalStore.approved.Remove(id)) { Fail(product, PurchaseFailureReason.PaymentDeclined, "Unpaid: the local store takes no payment"); return; }
                    Deliver(product, payload);
                });
            }

            void Fail(Product product, PurchaseFailureReason reason, string message)
            {
                LocalStore.lastFailure = new PurchaseFailureDescription(product.definition.id, reason, message);
                listener.OnPurchaseFailed(product, reason);
            }

            void Deliver(Product product, string payload)
            {
                product.transactionID = "local-" + (++LocalStore.transactions);
                // In this stub, the receipt's Payload is the developer payload passed to
                // InitiatePurchase, as a JSON string. In Unity IAP's receipt, Payload carries the
                // store's own receipt data.
                product.receipt = "{\"Store\":\"" + LocalStore.Name + "\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":" + JsonSerializer.Serialize(payload ?? "") + "}";
                if (listener.ProcessPurchase(new PurchaseEventArgs(product)) == PurchaseProcessingResult.Pending)
                {
                    LocalStore.pending.Add(product.definition.id);
                }
                else
                {
                    LocalStore.confirmed.Add(product.definition.id);
                }
            }

            public void ConfirmPendingPurchase(Product product)
            {
                if (LocalStore.pending.Remove(product.definition.id))
                {
                    LocalStore.confirmed.Add(product.definition.id);
                }
            }

            /// <summary>
            /// The callback is kept but never invoked, because no purchase is deferred by this
            /// stub.
            /// </summary>
            public void RegisterPurchaseDeferredListener(Action<Product> callback) => deferredListener = callback;

            /// <summary>Delivers again the confirmed non-consumables and subscriptions, then reports success.</summary>
            public void RestoreTransactions(Action<bool> callback)
            {
                Engine.NextFrame(() =>
                {
                    foreach (var p in products.all)
                    {
                        if (p.definition.type != ProductType.Consumable && LocalStore.confirmed.Contains(p.definition.id))
                        {
                            listener.ProcessPurchase(new PurchaseEventArgs(p));
                        }
                    }
                    callback?.Invoke(true);
                });
            }

            /// <summary>There is no app receipt on this machine.</summary>
            public void RefreshAppReceipt(Action<string> successCallback, Action errorCallback) => Engine.NextFrame(() => errorCallback?.Invoke());
            /// <summary>
            /// These are fixed answers in this stub: no introductory prices, nothing to continue
            /// and no deferred purchase. Unity IAP reads these from the Apple and Google stores.
            /// </summary>
            public Dictionary<string, string> GetIntroductoryPriceDictionary() => new Dictionary<string, string>();
            public void ContinuePromotionalPurchases() { }
            public bool IsPurchasedProductDeferred(Product product) => false;
            public PurchaseFailureDescription GetLastPurchaseFailureDescription() => LocalStore.lastFailure;
        }
    }

    public class SubscriptionInfo
    {
        readonly string productId;
        readonly DateTime purchaseDate;
        internal SubscriptionInfo(string productId, DateTime purchaseDate) { this.productId = productId; this.purchaseDate = purchaseDate; }
        public string getProductId() => productId;
        public DateTime getPurchaseDate() => purchaseDate;
    }

    /// <summary>Reads a product's subscription from its receipt (only the product id and purchase date here).</summary>
    public class SubscriptionManager
    {
        readonly Product product;
        public SubscriptionManager(Product product, string intro_json) { this.product = product; }

        public SubscriptionInfo getSubscriptionInfo()
        {
            var receipt = MiniJson.JsonDecode(product.receipt) as Dictionary<string, object>;
            // Receipts written by Deliver have no PurchaseDate, so the date is DateTime.MinValue
            // for them. The intro_json argument is also ignored, while Unity IAP's
            // SubscriptionManager reads many more subscription fields from the store's receipt.
            var date = receipt != null && receipt.TryGetValue("PurchaseDate", out var d) && d is string s && DateTime.TryParse(s, out var parsed) ? parsed : DateTime.MinValue;
            return new SubscriptionInfo(product.definition.id, date);
        }
    }

    /// <summary>JSON text to Dictionary&lt;string, object&gt;, List&lt;object&gt;, string, long, double, bool or null.</summary>
    public static class MiniJson
    {
        public static object JsonDecode(string json)
        {
            if (json == null) return null;
            try
            {
                using (var doc = JsonDocument.Parse(json))
                {
                    return Convert(doc.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var dict = new Dictionary<string, object>();
                    foreach (var p in e.EnumerateObject()) dict[p.Name] = Convert(p.Value);
                    return dict;
                case JsonValueKind.Array:
                    return e.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out var l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
