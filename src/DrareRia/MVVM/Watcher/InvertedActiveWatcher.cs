/*
 * Shows this GameObject and hides InvertObject when the bound bool is true, and does the reverse
 * when it is false.
 */
using UnityEngine;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    public class InvertedActiveWatcher : ViewWatcher, INotifyModelChanged
    {
        public GameObject InvertObject;
        public void OnValueChanged(bool value)
        {
            gameObject.SetActive(value);
            InvertObject.SetActive(!value);
        }
    }
}
