/*
 * Two-way binding for a TMP_InputField: model strings set the text, and each change from
 * onValueChanged is passed to OnViewChanged, which is read when the event fires.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using System;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(TMP_InputField))]
    public class TMPInputFieldValueWatcher : ComponentWatcher<TMP_InputField>, INotifyModelChanged, INotifyViewChanged
    {
        public Action<string> OnViewChanged { get; set; }

        private void Awake()
        {
            Target.onValueChanged.AddListener((value) => { OnViewChanged?.Invoke(value); });
        }

        public void OnValueChanged(string value)
        {
            Target.text = value;
        }
    }
}
