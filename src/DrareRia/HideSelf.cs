/*
 * Deactivates its own game object ttl seconds, two by default, after each time it is enabled.
 */
using UnityEngine;

namespace DrareRia
{
    [DisallowMultipleComponent]
    public class HideSelf : MonoBehaviour
    {
        public float ttl = 2.0f;

        private void OnEnable()
        {
            Invoke("Hide", ttl);
        }

        private void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
