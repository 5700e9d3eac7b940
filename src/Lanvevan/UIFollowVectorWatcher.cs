/*
 * Forwards each Vector3 passed to OnValueChanged into the target field of the watched Target,
 * whose UIFollowVector is required on this GameObject.
 */
using DrareRia.MVVM;
using DrareRia.MVVM.Watcher;
using UnityEngine;

namespace Lanvevan
{
    [RequireComponent(typeof(UIFollowVector))]
    [DisallowMultipleComponent]
    public class UIFollowVectorWatcher : ComponentWatcher<UIFollowVector>, INotifyModelChanged
    {
        public void OnValueChanged(Vector3 value)
        {
            Target.target = value;
        }
    }
}
