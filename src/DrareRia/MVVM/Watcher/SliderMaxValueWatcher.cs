/*
 * Copies each incoming model value onto the Slider's maxValue; the Slider re-clamps its current
 * value to the new range.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Slider))]
    public class SliderMaxValueWatcher : ComponentWatcher<Slider>
    {
        public void OnValueChanged(float value)
        {
            Target.maxValue = value;
        }
    }
}
