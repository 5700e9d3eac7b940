/*
 * Shows or hides a badge from a bound bool or count. A bool toggles it with no number. An int
 * shows it only when positive and writes the count only when it is above 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    public class RedPointWatcher : ViewWatcher, INotifyModelChanged
    {
        public Text Count;

        public void OnValueChanged(bool value)
        {
            Count.text = null;
            gameObject.SetActive(value);
        }

        public void OnValueChanged(int value)
        {
            var active = value > 0;
            if (active)
            {
                // For example, 1 shows a bare badge and 5 shows "5". A value of 0 or less hides
                // the badge and leaves the old text untouched.
                if (value > 1) Count.text = value.ToString();
                else Count.text = null;
            }
            // The activeSelf check skips redundant SetActive calls.
            if (gameObject.activeSelf != active) gameObject.SetActive(active);
        }
    }
}
