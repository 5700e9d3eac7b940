/*
 * Invokes Callback with the pointer's screen position each time the pointer leaves this object.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    public class PointerExitWatcher : ViewWatcher, IPointerExitHandler, INotifyUnityAction
    {
        public Action<Vector2> Callback { get; set; }
        public void OnPointerExit(PointerEventData eventData)
        {
            Callback?.Invoke(eventData.position);
        }
    }
}
