/*
 * Passes a bound string to LocalizedPrice as its ProductId; the watcher does no formatting of its
 * own.
 */
using UnityEngine;
using UnityEngine.UI;
using DrareRia.Locale;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(LocalizedPrice))]
    public class LocalizedPriceWatcher : ComponentWatcher<LocalizedPrice>, INotifyModelChanged
    {
        public void OnValueChanged(string value)
        {
            Target.ProductId = value;
        }
    }
}
