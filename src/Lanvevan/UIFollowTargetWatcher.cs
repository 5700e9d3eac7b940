/*
 * Binds a Transform model value to the sibling UIFollowTarget's target, so the UI element starts
 * tracking whatever object the model supplies.
 */
using DrareRia.MVVM;
using DrareRia.MVVM.Watcher;
using UnityEngine;
using UnityEngine.UI;

namespace Lanvevan
{
    [RequireComponent(typeof(UIFollowTarget))]
    [DisallowMultipleComponent]
    public class UIFollowTargetWatcher : ComponentWatcher<UIFollowTarget>, INotifyModelChanged
    {
        public void OnValueChanged(Transform value)
        {
            Target.target = value;
        }
    }
}
