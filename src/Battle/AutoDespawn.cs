/*
 * Returns its object to EzPool a set number of seconds after each activation. Every time the
 * object is enabled, a coroutine waits `time` seconds and then calls DespawnSelf. For two AppStore
 * values in PackageConfig the object is destroyed instead of pooled. Otherwise it is despawned
 * only if it carries a PoolObject that is not already back in its pool.
 */
using DrareRia;
using DrareRia.Package;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Battle
{
    public class AutoDespawn : MonoBehaviour
    {
        public float time = 2f;
        private PoolObject poolObject;
        private RectTransform rect;

        /// <summary>
        /// Setting this restarts the countdown from zero with the new duration. For example,
        /// writing 5 one second after activation despawns the object about six seconds after
        /// activation.
        /// </summary>
        public float Time
        {
            set
            {
                time = value;
                // Stopping every coroutine first cancels the wait started in OnEnable, so the
                // object is not despawned twice.
                StopAllCoroutines();
                StartCoroutine(Despawn());
            }
        }

        private void OnEnable()
        {
            StartCoroutine(Despawn());
        }

        private IEnumerator Despawn()
        {
            yield return new WaitForSeconds(time);
            DespawnSelf();
        }

        public void DespawnSelf()
        {
            // These builds destroy the object outright, so no PoolObject lookup or pool
            // bookkeeping happens.
            if (PackageConfig.AppStore == "MhtHW"|| PackageConfig.AppStore == "XunLuH5")
            {
                Destroy(gameObject);
                return;
            }
            if (poolObject == null)
            {
                poolObject = GetComponent<PoolObject>();
            }
            if (poolObject == null)
            {
                Debug.LogError("poolobj is null " + gameObject.name);
                return;
            }
            // This skips objects that are already pooled, so a late timer firing after a manual
            // despawn does not trigger Pool's double-return error.
            if (poolObject.isPooled)
            {
                return;
            }

            EzPool.TryDespawn(gameObject);
        }
    }
}
