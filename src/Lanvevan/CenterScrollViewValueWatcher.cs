/*
 * Takes an int model value and smooth-scrolls the sibling CenterScrollView to that item index, but
 * only once the scroll view has been initialized.
 */
using DrareRia.MVVM;
using DrareRia.MVVM.Watcher;
using UnityEngine;

namespace Lanvevan
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(CenterScrollView))]
    public class CenterScrollViewValueWatcher : ComponentWatcher<CenterScrollView>, INotifyModelChanged
    {
        public bool smooth = true;
        public float dur = 0.5f;
        public void OnValueChanged(int value)
        {
            // A value that arrives before initialization is dropped, not queued.
            if (Target.IsInitialized)
            {
                Target.SmoothScrollTo(value, 0.5f, 0.5f, 0.5f, null, null, false);
            }
        }
    }
}
