/*
 * Forwards every isOn change of the Toggle to Callback. The listener checks Callback each time, so
 * the event is dropped while no callback is set.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Toggle))]
    public class ToggleActionWatcher : ComponentWatcher<Toggle>, INotifyUnityAction
    {
        public Action<bool> Callback { get; set; }

        private void Awake()
        {
            Target.onValueChanged.AddListener((value) => { Callback?.Invoke(value); });
        }
    }
}
