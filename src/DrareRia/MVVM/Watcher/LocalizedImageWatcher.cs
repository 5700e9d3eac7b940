/*
 * Forwards a bound string to LocalizedImage.Key and leaves what that key selects to the
 * LocalizedImage component.
 */
using UnityEngine;
using DrareRia.Locale;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(LocalizedImage))]
    public class LocalizedImageWatcher : ComponentWatcher<LocalizedImage>, INotifyModelChanged
    {
        public void OnValueChanged(string value)
        {
            Target.Key = value;
        }
    }
}
