/*
 * Tags a pool instance with its pool name, pooled flag and free time, and deregisters it when
 * destroyed.
 */
using UnityEngine;

namespace Battle
{
    public class PoolObject : MonoBehaviour
    {
        public string poolName;
        public bool isPooled;
        public float time;

        private void OnDestroy()
        {
            EzPool.RemovePoolObject(this);
        }
    }
}
