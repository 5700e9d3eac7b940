/*
 * Invokes Callback with no arguments each time a pointer is pressed on this object.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    public class PointerDownWatcher : ViewWatcher, IPointerDownHandler, INotifyUnityAction
    {
        public Action Callback { get; set; }
        public void OnPointerDown(PointerEventData eventData)
        {
            Callback?.Invoke();
        }
    }
}
