/*
 * Sets the Image's material from a name bound in the model, looking it up through MaterialFinder;
 * a null or empty name clears the material.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Image))]
    public class ImageMaterialWatcher : ComponentWatcher<Image>, INotifyModelChanged
    {
        public void OnValueChanged(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                Target.material = null;
                return;
            }
            var material = MaterialFinder.Instance.Find(value);
            // A failed lookup is logged but still assigned, so the Image gets a null material
            // instead of keeping the old one.
            if (material == null) Log.Error("Find material " + value + " failed");
            Target.material = material;
        }
    }
}
