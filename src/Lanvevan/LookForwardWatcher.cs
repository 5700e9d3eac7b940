/*
 * Binds a bool model value to the sibling LookForward's forward flag, which decides whether it
 * faces toward its target or away from it.
 */
using DrareRia.MVVM;
using DrareRia.MVVM.Watcher;
using UnityEngine;

namespace Lanvevan
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(LookForward))]
    public class LookForwardWatcher : ComponentWatcher<LookForward>, INotifyModelChanged
    {
        public void OnValueChanged(bool value)
        {
            Target.forward = value;
        }
    }
}
