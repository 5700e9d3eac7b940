/*
 * Switches a Graphic between two inspector-assigned materials: material when the bound bool is
 * true, oriMaterial when it is false.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Graphic))]
    public class MaterialWatcher : ComponentWatcher<Graphic>, INotifyModelChanged
    {
        public Material oriMaterial;
        public Material material;

        public void OnValueChanged(bool value)
        {
            Target.material = value ? material : oriMaterial;
        }
    }
}
