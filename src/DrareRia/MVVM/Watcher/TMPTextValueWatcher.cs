/*
 * Writes a bound int or string into a TextMeshPro text.
 */
using UnityEngine;
using TMPro;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class TMPTextValueWatcher : ComponentWatcher<TMP_Text>, INotifyModelChanged
    {
        public void OnValueChanged(int value)
        {
            // Without a format provider, "N0" uses the current culture's group separator, not the
            // space used elsewhere.
            Target.text = value.ToString("N0");
        }

        public void OnValueChanged(string value)
        {
            Target.text = value;
        }
    }
}
