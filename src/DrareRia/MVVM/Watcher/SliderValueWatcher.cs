/*
 * Two-way binding for a Slider: model floats set Target.value, and changes reported by
 * onValueChanged go to OnViewChanged.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Slider))]
    public class SliderValueWatcher : ComponentWatcher<Slider>, INotifyModelChanged, INotifyViewChanged
    {
        public Action<float> OnViewChanged { get; set; }

        private void Awake()
        {
            Target.onValueChanged.AddListener((value) => { OnViewChanged?.Invoke(value); });
        }

        public void OnValueChanged(float value)
        {
            // When this changes the value, the Slider raises onValueChanged, so a model write also
            // reaches OnViewChanged.
            Target.value = value;
        }
    }
}
