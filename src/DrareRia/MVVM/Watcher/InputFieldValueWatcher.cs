/*
 * Two-way binding for a legacy InputField: model strings set the text, and every change reported
 * by onValueChanged is forwarded to OnViewChanged.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(InputField))]
    public class InputFieldValueWatcher : ComponentWatcher<InputField>, INotifyModelChanged, INotifyViewChanged
    {
        public Action<string> OnViewChanged { get; set; }

        private void Awake()
        {
            Target.onValueChanged.AddListener((value) => { OnViewChanged?.Invoke(value); });
        }

        public void OnValueChanged(string value)
        {
            // Assigning text can itself raise onValueChanged, so a model write may echo back
            // through OnViewChanged.
            Target.text = value;
        }
    }
}
