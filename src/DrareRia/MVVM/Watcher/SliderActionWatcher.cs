/*
 * Forwards each value change of the Slider to Callback. The listener reads Callback at call time,
 * so the callback can be assigned after Awake.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Slider))]
    public class SliderActionWatcher : ComponentWatcher<Slider>, INotifyUnityAction
    {
        public Action<float> Callback { get; set; }

        private void Awake()
        {
            Target.onValueChanged.AddListener((value) => { Callback?.Invoke(value); });
        }
    }
}
