/*
 * Two-way binding for a Toggle: the model sets isOn, and each change reported by onValueChanged
 * goes to OnViewChanged.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Toggle))]
    public class ToggleValueWatcher : ComponentWatcher<Toggle>, INotifyModelChanged, INotifyViewChanged
    {
        public Action<bool> OnViewChanged { get; set; }

        private void Awake()
        {
            Target.onValueChanged.AddListener((value) => { OnViewChanged?.Invoke(value); });
        }

        public void OnValueChanged(bool value)
        {
            // Setting isOn to a different value raises onValueChanged, so a model write also
            // reaches OnViewChanged.
            Target.isOn = value;
        }
    }
}
