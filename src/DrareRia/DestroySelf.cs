/*
 * Destroys its own game object ttl seconds after the component wakes, through a delayed Invoke of
 * Release.
 */
using UnityEngine;

namespace DrareRia
{
    [DisallowMultipleComponent]
    public class DestroySelf : MonoBehaviour
    {
        public float ttl;

        private void Awake()
        {
            Invoke("Release", ttl);
        }

        private void Release()
        {
            Destroy(gameObject);
        }
    }
}
