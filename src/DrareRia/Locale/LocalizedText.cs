/*
 * Writes the current language's string for a key onto a legacy Text or, failing that, a
 * TextMeshProUGUI on the same object. The string can first go through string.Format with
 * arguments. Each setter rebuilds the text at once. Format sets the key and the arguments
 * together, so only one refresh happens.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia.Locale
{
    /// <summary>
    /// Shows the string of Key, formatted with Args, on the Text or TextMeshProUGUI of its object.
    /// </summary>
    [DisallowMultipleComponent]
    public class LocalizedText : MonoBehaviour
    {
        [SerializeField]
        private string key_;
        private string[] args_;

        public string Key
        {
            get => key_;
            set
            {
                key_ = value;
                Refresh();
            }
        }

        public string[] Args
        {
            get => args_;
            set
            {
                args_ = value;
                Refresh();
            }
        }

        public void Format(string key, string[] args)
        {
            key_ = key;
            args_ = args;
            Refresh();
        }

        private void Awake()
        {
            // A key set in the inspector is shown at start; with no key, the text already on the
            // component stays.
            if (!string.IsNullOrEmpty(key_)) Refresh();
        }

        private void Refresh()
        {
            var text = Localization.Get(key_);
            // Without arguments the string is used as it is, so braces in it need no escaping.
            if (args_ != null && args_.Length > 0)
            {
                try
                {
                    text = string.Format(text, args_);
                }
                catch (System.FormatException)
                {
                    // On a bad format the unformatted string is still shown.
                    Log.Error("LocalizedText " + transform.GetFullPath() + " bad format for key " + key_);
                }
            }
            if (TryGetComponent<Text>(out var txt))
            {
                txt.text = text;
            }
            else if (TryGetComponent<TMPro.TextMeshProUGUI>(out var tmp))
            {
                tmp.text = text;
            }
            else
            {
                Log.Error("LocalizedText " + transform.GetFullPath() + " require Text/TextMeshProUGUI");
            }
        }
    }
}
