/*
 * Writes a bound int or string into a legacy Text. Ints use "N0" with a space as the group
 * separator, so -9876 shows "-9 876"; strings are written unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Text))]
    public class TextValueWatcher : ComponentWatcher<Text>, INotifyModelChanged
    {
        static readonly System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo
        {
            NumberGroupSeparator = " "
        };

        public void OnValueChanged(int value)
        {
            Target.text = value.ToString("N0", nfi);
        }

        public void OnValueChanged(string value)
        {
            Target.text = value;
        }
    }
}
