/*
 * Shows a store product's localized price on the Text or TextMeshProUGUI component of the same
 * object. Waking the component or setting ProductId fills the text, first from the optional
 * synchronous GetLocalizedPrice hook and then from GetLocalizedPriceAsync. By default the async
 * hook asks the Unity IAP manager for the product and reports its localizedPriceString. Both hooks
 * are static, so replacing one changes the lookup for every instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using TMPro;

namespace DrareRia
{
    [DisallowMultipleComponent]
    public class LocalizedPrice : MonoBehaviour
    {
        public static Func<string, string> GetLocalizedPrice;
        public static Action<string, Action<string>> GetLocalizedPriceAsync = UnityIapGetLocalizedPriceAsync;

        [HideInInspector, SerializeField]
        private string productId_;

        public string ProductId
        {
            get => productId_;
            set
            {
                // Assigning the same id again does nothing, so no lookup is repeated.
                if (productId_ == value)
                {
                    return;
                }
                productId_ = value;
                SetLocalizedPrice();
            }
        }

        private void Awake()
        {
            SetLocalizedPrice();
        }

        private void SetLocalizedPrice()
        {
            if (!string.IsNullOrEmpty(ProductId))
            {
                if (GetLocalizedPrice != null)
                {
                    SetLocalizedPrice(GetLocalizedPrice(ProductId));
                }
                // The async lookup runs even after a synchronous result, so its answer overwrites
                // the text when it arrives.
                GetLocalizedPriceAsync(productId_, (localizedPriceString) => SetLocalizedPrice(localizedPriceString));
            }
        }

        private void SetLocalizedPrice(string localizedPrice)
        {
            // Unity's overloaded equality makes this true once the component has been destroyed,
            // which covers async answers that arrive after the object is gone.
            if (this == null)
            {
                return;
            }

            if (TryGetComponent<Text>(out var text))
            {
                text.text = localizedPrice;
            }
            else if (TryGetComponent<TextMeshProUGUI>(out var textMeshProUGUI))
            {
                textMeshProUGUI.text = localizedPrice;
            }
            else
            {
                Log.Error($"LocalizedText {transform.GetFullPath()} require Text/TextMeshProUGUI");
            }
        }

        private static void UnityIapGetLocalizedPriceAsync(string productId, Action<string> onLocalized)
        {
            SingletonBehaviour<UnityIapManager>.Instance.GetProductAsync(productId, (product) =>
            {
                if (product == null)
                {
                    // A missing product only logs, and onLocalized is never called, so the text
                    // keeps its previous value.
                    Log.Error($"LocalizedPrice {productId} not found");
                    return;
                }
                onLocalized(product.metadata.localizedPriceString);
            });
        }
    }
}
