/*
 * Sends a bound int or string to a RainbowText through SetText. Ints are formatted with "N0" and a
 * space group separator, so 1234567 shows "1 234 567".
 */
using UnityEngine;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RainbowText))]
    public class SuperTextValueWatcher : ComponentWatcher<RainbowText>, INotifyModelChanged
    {
        static readonly System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo
        {
            NumberGroupSeparator = " "
        };

        public void OnValueChanged(int value)
        {
            Target.SetText(value.ToString("N0", nfi));
        }

        public void OnValueChanged(string value)
        {
            Target.SetText(value);
        }
    }
}
