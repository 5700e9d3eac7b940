/*
 * Sets this GameObject and every object in GameObjects active or inactive together from one bound
 * bool.
 */
using UnityEngine;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    public class MultipleActiveWatcher : ViewWatcher, INotifyModelChanged
    {
        public GameObject[] GameObjects;
        public void OnValueChanged(bool value)
        {
            gameObject.SetActive(value);
            foreach (var go in GameObjects) go.SetActive(value);
        }
    }
}
