/*
 * Invokes Callback with no arguments each time a pointer enters this object.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    public class PointerEnterWatcher : ViewWatcher, IPointerEnterHandler, INotifyUnityAction
    {
        public Action Callback { get; set; }
        public void OnPointerEnter(PointerEventData eventData)
        {
            Callback?.Invoke();
        }
    }
}
