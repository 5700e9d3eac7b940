/*
 * Invokes Callback with no arguments when a pointer is released after pressing on this object.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    public class PointerUpWatcher : ViewWatcher, IPointerUpHandler, INotifyUnityAction
    {
        public Action Callback { get; set; }
        public void OnPointerUp(PointerEventData eventData)
        {
            Callback?.Invoke();
        }
    }
}
