using System.Collections.Generic;

namespace DrareRia.Locale
{
    /// <summary>
    /// The strings of the current language by key; a key without a string stands for itself.
    /// </summary>
    public static class Localization
    {
        private static readonly Dictionary<string, string> strings_ = new Dictionary<string, string>();

        public static void Set(string key, string text)
        {
            strings_[key] = text;
        }

        public static string Get(string key)
        {
            if (string.IsNullOrEmpty(key)) return string.Empty;
            return strings_.TryGetValue(key, out var text) ? text : key;
        }
    }
}
