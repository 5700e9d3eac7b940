/*
 * Copies a bound float into the LayoutElement's preferredWidth, so layout groups size the element
 * to the model's width.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(LayoutElement))]
    public class LayoutElementPreferredWidthWatcher : ComponentWatcher<LayoutElement>, INotifyModelChanged
    {
        public void OnValueChanged(float value)
        {
            Target.preferredWidth = value;
        }
    }
}
