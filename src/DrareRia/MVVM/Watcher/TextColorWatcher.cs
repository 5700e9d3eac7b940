/*
 * Applies a bound Color to the legacy Text component's color.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Text))]
    public class TextColorWatcher : ComponentWatcher<Text>, INotifyModelChanged
    {
        public void OnValueChanged(Color color)
        {
            Target.color = color;
        }
    }
}
