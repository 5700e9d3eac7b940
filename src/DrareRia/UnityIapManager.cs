/*
 * Wraps Unity IAP for one store session. Initialize configures the purchasing module, registers
 * products and hands a StoreListener to UnityPurchasing, and the listener forwards every store
 * callback to the singleton Instance. OnInitialized stores the controller and extensions, which
 * makes IsInitialized true, and runs callbacks queued through AfterInitialized. PurchaseProduct
 * allows one purchase in flight, held in purchaseProduct_ and purchaseProductCompleted_ until
 * ProcessPurchase or OnPurchaseFailed clears it. ProcessPurchase returns Pending on every path, so
 * ConfirmPurchase must be called later to finish each transaction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

namespace DrareRia
{
    public class UnityIapManager : SingletonBehaviour<UnityIapManager>
    {
        /// <summary>
        /// Result callback for purchases and restores; errorMessage is null on success and the
        /// failure reason text otherwise.
        /// </summary>
        public delegate void PurchaseProductCompleted(AppStore appStore, Product product, string errorMessage);

        /// <summary>
        /// Holds no state and calls through the static Instance, so store callbacks reach whichever
        /// manager exists when they arrive.
        /// </summary>
        private class StoreListener : IStoreListener
        {
            public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
            {
                Instance.OnInitialized(controller, extensions);
            }

            public void OnInitializeFailed(InitializationFailureReason failureReason)
            {
                Instance.OnInitializeFailed(failureReason);
            }

            /// <summary>
            /// Both failure overloads end in the same handler; the extra message string is
            /// discarded.
            /// </summary>
            public void OnInitializeFailed(InitializationFailureReason failureReason, string str)
            {
                Instance.OnInitializeFailed(failureReason);
            }

            public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
            {
                Instance.OnPurchaseFailed(product, failureReason);
            }

            public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent)
            {
                return Instance.ProcessPurchase(purchaseEvent);
            }
        }

        /// <summary>
        /// Set once by Initialize; being non-null is what blocks repeat initialization, even after
        /// the store reported failure.
        /// </summary>
        private IStoreListener storeListener_;
        /// <summary>
        /// Product id of the purchase in flight. Null or empty means none, and PurchaseProduct
        /// refuses to start another while it is set.
        /// </summary>
        private string purchaseProduct_;
        private PurchaseProductCompleted purchaseProductCompleted_;
        /// <summary>
        /// One-shot queue of AfterInitialized callbacks, emptied after OnInitialized runs them.
        /// </summary>
        private event System.Action OnInitialized_;

        public AppStore AppStore { get; private set; }
        public IStoreController StoreController { get; private set; }
        public IExtensionProvider ExtensionProvider { get; private set; }
        public IAppleExtensions AppleExtensions { get; private set; }
        public IGooglePlayStoreExtensions GooglePlayStoreExtensions { get; private set; }
        public ITransactionHistoryExtensions TransactionHistoryExtensions { get; private set; }
        /// <summary>
        /// StoreController is assigned only in OnInitialized, so this turns true only after the
        /// store has finished initializing.
        /// </summary>
        public bool IsInitialized { get { return StoreController != null; } }
        /// <summary>
        /// Receives purchases that ProcessPurchase cannot match to the in-flight product, such as
        /// restored transactions.
        /// </summary>
        public PurchaseProductCompleted RestorePurchaseCompleted;

        /// <summary>
        /// If initialization fails, OnInitializeFailed only logs, so queued callbacks stay in the
        /// queue and never run.
        /// </summary>
        public void AfterInitialized(System.Action callback)
        {
            if (IsInitialized)
            {
                callback?.Invoke();
            }
            else
            {
                OnInitialized_ += callback;
            }
        }

        /// <summary>
        /// Clears purchase tracking and the restore callback but keeps the store connection and
        /// queued AfterInitialized callbacks. A purchase result arriving afterwards no longer
        /// matches purchaseProduct_ and goes to RestorePurchaseCompleted instead.
        /// </summary>
        public void Reset()
        {
            purchaseProduct_ = null;
            purchaseProductCompleted_ = null;
            RestorePurchaseCompleted = null;
        }

        public void Initialize(Dictionary<string, int> products, bool useFakeStoreAlways)
        {
            if (storeListener_ != null)
            {
                // Already been initialized
                return;
            }

            Log.Info("[UnityIap] Initialize");

            var module = StandardPurchasingModule.Instance();
            module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;
            module.useFakeStoreAlways = useFakeStoreAlways;
            var builder = ConfigurationBuilder.Instance(module);
            AppStore = module.appStore;

            IGooglePlayConfiguration googlePlayConfiguration = builder.Configure<IGooglePlayConfiguration>();
            googlePlayConfiguration.SetServiceDisconnectAtInitializeListener(() =>
            {
                Log.Warn("[UnityIap] Unable to connect to the Google Play Billing service. User may not have a Google account on their device.");
            });
            // Google deferred purchases and Apple promotional purchases are hooked here before
            // initialization. The Apple deferred listener needs AppleExtensions, so it is
            // registered in OnInitialized instead.
            googlePlayConfiguration.SetDeferredPurchaseListener(OnDeferred);

            IAppleConfiguration appleConfiguration = builder.Configure<IAppleConfiguration>();
            appleConfiguration.SetApplePromotionalPurchaseInterceptorCallback(OnPromotionalPurchase);

            foreach (var item in products)
            {
                // Each value is cast to the ProductType enum, so 0, 1 and 2 select Consumable,
                // NonConsumable and Subscription.
                builder.AddProduct(item.Key, (ProductType)item.Value);
            }
            // The listener is stored before UnityPurchasing.Initialize, so a second call returns
            // early even while this first initialization is still running.
            storeListener_ = new StoreListener();
            UnityPurchasing.Initialize(storeListener_, builder);
        }

        private void OnInitialized(IStoreController controller, IExtensionProvider extensionProvider)
        {
            Log.Info("[UnityIap] OnInitialized");
            StoreController = controller;
            ExtensionProvider = extensionProvider;
            AppleExtensions = ExtensionProvider.GetExtension<IAppleExtensions>();
            GooglePlayStoreExtensions = ExtensionProvider.GetExtension<IGooglePlayStoreExtensions>();
            TransactionHistoryExtensions = ExtensionProvider.GetExtension<ITransactionHistoryExtensions>();
            // Only the Apple store gets a deferred listener here; the Google one was set through
            // configuration in Initialize.
            if (AppStore == AppStore.AppleAppStore)
            {
                AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
            }
            OnInitialized_?.Invoke();
            // Cleared after invoking so queued callbacks run once; later AfterInitialized calls
            // run immediately instead.
            OnInitialized_ = null;
        }

        private void OnInitializeFailed(InitializationFailureReason failureReason)
        {
            Log.Warn($"[UnityIap] OnInitializeFailed: {failureReason}");
        }

        private void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            Log.Warn($"[UnityIap] OnPurchaseFailed {product.definition.id}: {failureReason}");

            // The transaction history extension can give a more detailed store message than the
            // failure reason, and that message is logged when present.
            var failedReason = TransactionHistoryExtensions.GetLastPurchaseFailureDescription();
            if (failedReason != null)
            {
                Log.Warn($"[UnityIap] OnPurchaseFailed {failedReason.productId}: {failedReason.message}");
            }

            // Clears the in-flight purchase and its callback before invoking it, so it can start a new purchase.
            var completed = purchaseProductCompleted_;
            purchaseProduct_ = null;
            purchaseProductCompleted_ = null;
            // The failed product is not compared with purchaseProduct_. The in-flight callback, if
            // any, receives it with the reason's name as the error text.
            completed?.Invoke(AppStore, product, failureReason.ToString());
        }

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            var productId = e.purchasedProduct.definition.id;
            Log.Info($"[UnityIap] ProcessPurchase {productId}");

            // On Google Play a deferred purchase returns Pending before the in-flight check.
            // purchaseProduct_ stays set, and PurchaseProduct keeps refusing new purchases until a
            // later result for it arrives.
            if (AppStore == AppStore.GooglePlay)
            {
                if (GooglePlayStoreExtensions.IsPurchasedProductDeferred(e.purchasedProduct))
                {
                    return PurchaseProcessingResult.Pending;
                }
            }

            // Example: after PurchaseProduct("gem_pack"), a ProcessPurchase for "gem_pack" clears
            // the in-flight state and calls that callback, while one for any other id goes to
            // RestorePurchaseCompleted.
            if (productId == purchaseProduct_)
            {
                var completed = purchaseProductCompleted_;
                purchaseProduct_ = null;
                purchaseProductCompleted_ = null;
                completed?.Invoke(AppStore, e.purchasedProduct, null);
            }
            else
            {
                RestorePurchaseCompleted?.Invoke(AppStore, e.purchasedProduct, null);
            }
            // Pending keeps the transaction open with the store until ConfirmPurchase calls
            // ConfirmPendingPurchase for the product.
            return PurchaseProcessingResult.Pending;
        }

        /// <summary>
        /// Returns false without changing state when the store is uninitialized or busy, or the
        /// product is unknown or unavailable. On true, the result arrives later through the
        /// callback.
        /// </summary>
        public bool PurchaseProduct(string productId, string payload, PurchaseProductCompleted callback)
        {
            if (!IsInitialized)
            {
                Log.Warn("[UnityIap] Has not been initialized");
                return false;
            }

            if (!string.IsNullOrEmpty(purchaseProduct_))
            {
                Log.Warn("[UnityIap] Has purchase in progress, please wait");
                return false;
            }

            Product product = StoreController.products.WithID(productId);
            if (product == null)
            {
                Log.Warn("[UnityIap] Product " + productId + " not found");
                return false;
            }
            if (!product.availableToPurchase)
            {
                Log.Warn("[UnityIap] Product " + productId + " not availableToPurchase");
                return false;
            }

            // The in-flight state is set before InitiatePurchase, so a result reported during or
            // after the call finds it.
            purchaseProduct_ = productId;
            purchaseProductCompleted_ = callback;
            StoreController.InitiatePurchase(product, payload);

            return true;
        }

        /// <summary>
        /// Finishes a transaction left Pending by ProcessPurchase. The same initialization,
        /// existence and availability checks apply, and each failing check returns false.
        /// </summary>
        public bool ConfirmPurchase(string productId)
        {
            if (!IsInitialized)
            {
                Log.Warn("[UnityIap] Has not been initialized");
                return false;
            }

            Product product = StoreController.products.WithID(productId);
            if (product == null)
            {
                Log.Warn("[UnityIap] Product " + productId + " not found");
                return false;
            }
            if (!product.availableToPurchase)
            {
                Log.Warn("[UnityIap] Product " + productId + " not availableToPurchase");
                return false;
            }

            StoreController.ConfirmPendingPurchase(product);

            return true;
        }

        public void SimulateAppleAskToBuy()
        {
            if (!IsInitialized)
            {
                Log.Warn("[UnityIap] Has not been initialized");
                return;
            }
            // On other stores the call does nothing.
            if (AppStore == AppStore.AppleAppStore)
            {
                AppleExtensions.simulateAskToBuy = true;
            }
        }

        /// <summary>
        /// Returns true on every store once initialized, but only Google Play and the Apple store
        /// start a restore; elsewhere the callback is never called. Restored products come back
        /// through ProcessPurchase and reach RestorePurchaseCompleted when they don't match an
        /// in-flight purchase.
        /// </summary>
        public bool RestoreTransactions(System.Action<bool> callback)
        {
            if (!IsInitialized)
            {
                Log.Warn("[UnityIap] Has not been initialized");
                return false;
            }

            switch (AppStore)
            {
                case AppStore.GooglePlay:
                    GooglePlayStoreExtensions.RestoreTransactions((success) =>
                    {
                        Log.Info("[UnityIap] RestoreTransactions", success);
                        callback?.Invoke(success);
                    });
                    break;
                case AppStore.AppleAppStore:
                    AppleExtensions.RestoreTransactions((success) =>
                    {
                        Log.Info("[UnityIap] RestoreTransactions", success);
                        callback?.Invoke(success);
                    });
                    break;
            }
            return true;
        }

        public void RefreshAppleAppReceipt(System.Action<string> successCallback, System.Action errorCallback)
        {
            if (!IsInitialized)
            {
                Log.Warn("[UnityIap] Has not been initialized");
                return;
            }

            if (AppStore != AppStore.AppleAppStore)
            {
                Log.Warn("[UnityIap] Refreshing Apple app receipt is only available on iOS.");
                return;
            }

            // The lambdas let either callback be null.
            AppleExtensions.RefreshAppReceipt(receipt => successCallback?.Invoke(receipt), () => errorCallback?.Invoke());
        }

        /// <summary>
        /// Runs the callback once the store is initialized; the callback receives null when no
        /// product has this id.
        /// </summary>
        public void GetProductAsync(string productId, System.Action<Product> callback)
        {
            AfterInitialized(() =>
            {
                callback?.Invoke(StoreController.products.WithID(productId));
            });
        }

        /// <summary>
        /// Returns null when the store is uninitialized, the product is unknown, or the private
        /// overload rejects the product.
        /// </summary>
        public UnityEngine.Purchasing.SubscriptionInfo GetSubscriptionInfo(string productId)
        {
            if (!IsInitialized)
            {
                Log.Warn("[UnityIap] Has not been initialized");
                return null;
            }

            Product product = StoreController.products.WithID(productId);
            if (product == null)
            {
                Log.Warn("[UnityIap] Product " + productId + " not found");
                return null;
            }
            return GetSubscriptionInfo(product);
        }

        /// <summary>
        /// Yields info only for subscription products whose receipt
        /// CheckIfProductIsAvailableForSubscriptionManager accepts; otherwise returns null.
        /// </summary>
        private UnityEngine.Purchasing.SubscriptionInfo GetSubscriptionInfo(Product product)
        {
            if (product.receipt == null)
            {
                return null;
            }

            if (product.definition.type != ProductType.Subscription)
            {
                return null;
            }
            if (!CheckIfProductIsAvailableForSubscriptionManager(product.receipt))
            {
                return null;
            }

            // The Apple introductory price JSON for this product's store-specific id goes to
            // SubscriptionManager. When the dictionary is null, intro_json stays empty; when the
            // id is missing, TryGetValue sets it to null.
            var introductory_info_dict = AppleExtensions.GetIntroductoryPriceDictionary();
            string intro_json = string.Empty;
            if (introductory_info_dict != null)
            {
                introductory_info_dict.TryGetValue(product.definition.storeSpecificId, out intro_json);
            }
            return new UnityEngine.Purchasing.SubscriptionManager(product, intro_json).getSubscriptionInfo();
        }

        /// <summary>
        /// Decodes the receipt's outer JSON and requires Store and Payload entries. Google Play
        /// receipts must carry nested JSON strings, Payload then json then developerPayload, whose
        /// innermost object has is_free_trial and has_introductory_price_trial. Apple, Amazon and
        /// Mac stores pass with any non-null payload, and other stores are rejected.
        /// </summary>
        private static bool CheckIfProductIsAvailableForSubscriptionManager(string receipt)
        {
            var receipt_wrapper = (Dictionary<string, object>)MiniJson.JsonDecode(receipt);
            if (!receipt_wrapper.ContainsKey("Store") || !receipt_wrapper.ContainsKey("Payload"))
            {
                Log.Warn("[UnityIap] The product receipt does not contain enough information");
                return false;
            }
            var store = (string)receipt_wrapper["Store"];
            var payload = (string)receipt_wrapper["Payload"];

            if (payload == null)
            {
                return false;
            }
            switch (store)
            {
                case GooglePlay.Name:
                    {
                        var payload_wrapper = (Dictionary<string, object>)MiniJson.JsonDecode(payload);
                        if (!payload_wrapper.ContainsKey("json"))
                        {
                            Log.Warn("[UnityIap] The product receipt does not contain enough information, the 'json' field is missing");
                            return false;
                        }

                        var original_json_payload_wrapper = (Dictionary<string, object>)MiniJson.JsonDecode((string)payload_wrapper["json"]);
                        if (original_json_payload_wrapper == null || !original_json_payload_wrapper.ContainsKey("developerPayload"))
                        {
                            Log.Warn("[UnityIap] The product receipt does not contain enough information, the 'developerPayload' field is missing");
                            return false;
                        }

                        var developerPayloadJSON = (Dictionary<string, object>)MiniJson.JsonDecode((string)original_json_payload_wrapper["developerPayload"]);
                        if (developerPayloadJSON == null || !developerPayloadJSON.ContainsKey("is_free_trial") || !developerPayloadJSON.ContainsKey("has_introductory_price_trial"))
                        {
                            Log.Warn("[UnityIap] The product receipt does not contain enough information, the product is not purchased using 1.19 or later");
                            return false;
                        }
                        return true;
                    }

                case AppleAppStore.Name:
                case AmazonApps.Name:
                case MacAppStore.Name:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Calls back once for each product that yields subscription info; returns false only when
        /// the store is not initialized.
        /// </summary>
        public bool TraverseSubscription(System.Action<UnityEngine.Purchasing.SubscriptionInfo> callback)
        {
            if (!IsInitialized)
            {
                Log.Warn("[UnityIap] Has not been initialized");
                return false;
            }

            foreach (var item in StoreController.products.all)
            {
                var subInfo = GetSubscriptionInfo(item);
                if (subInfo != null)
                {
                    callback?.Invoke(subInfo);
                }
            }
            return true;
        }

        void OnPromotionalPurchase(Product product)
        {
            // Called immediately before the operating system's promotional purchasing flow is entered.
            // In the operating system's flow, a user is able to purchase a promotionally-visible product.
            Log.Info("[UnityIap] Attempted promotional purchase: " + product.definition.id);
            // Resumes held promotional purchases from a coroutine after a delay, not inside this
            // callback.
            StartCoroutine(ContinuePromotionalPurchases());
        }

        IEnumerator ContinuePromotionalPurchases()
        {
            Log.Info("[UnityIap] Continuing promotional purchases in 5 seconds");
            // WaitForSeconds follows Time.timeScale, so the five seconds stretch or pause with
            // game time.
            yield return new WaitForSeconds(5);
            Log.Info("[UnityIap] Continuing promotional purchases now");
            AppleExtensions.ContinuePromotionalPurchases();
        }

        /// <summary>
        /// Used by both the Google and Apple deferred-purchase listeners; it only logs and leaves
        /// the in-flight purchase state as it is.
        /// </summary>
        void OnDeferred(Product product)
        {
            Log.Info("[UnityIap] Purchase deferred: " + product.definition.id);
        }
    }
}
