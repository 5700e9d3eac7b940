/*
 * Manages one buff effect object in one of two modes. With isFind it reuses a child named shield
 * under the parent and only hides it on Despawn; otherwise it loads the object from the pool
 * asynchronously and returns it on Despawn. isLoading and isReleased let Despawn cancel a load
 * still in flight, and SetActive does nothing until an object is present.
 */
using System;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 对象池生成 Buff 资源 如果被found 重找
    /// </summary>
    public class SpawnBuff
    {
        public GameObject gameObject;
        private Action<GameObject> spawnedCallback;

        private bool isLoading;
        private bool isReleased;

        public bool isFind;

        /// <summary>
        /// 大货车多护盾动态创建设置isFind
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parent"></param>
        /// <param name="callback"></param>
        public void Spawn(string name, Transform parent, Action<GameObject> callback = null)
        {
            // 美术调整shield大小和sorting layer，不重新生成，直接在最上面找
            if (isFind)
            {
                gameObject = Util.FindObject(parent.gameObject, "shield");
            }
            else
            {
                // When the pool's enableHideNode is set, nothing is spawned, so gameObject stays
                // null and SetActive does nothing.
                if (EzPool.Instance.enableHideNode)
                {
                    return;
                }

                if (gameObject != null)
                {
                    Debug.LogError($"why {name} is not null?");
                    return;
                }

                // The callback is stored before the isLoading check, so a repeated call during a
                // load replaces the callback the pending load will invoke.
                spawnedCallback = callback;
                if (isLoading)
                {
                    return;
                }

                isLoading = true;
                isReleased = false;
                EzPool.TrySpawn(name, Vector3.zero, Quaternion.identity, parent, (go) =>
                {
                    // The spawned object goes straight back to the pool, and isLoading is
                    // cleared.
                    if (isReleased)
                    {
                        //加载前被释放了
                        isLoading = false;
                        EzPool.Despawn(go);
                        return;
                    }

                    isLoading = false;
                    gameObject = go;
                    spawnedCallback?.Invoke(go);
                }, true, PoolType.Effect);
            }
        }

        public void Despawn()
        {
            if (isFind)
            {
                if (gameObject != null)
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                // Setting isReleased before returning the object makes a load still in progress
                // hand its object straight back when it arrives.
                isReleased = true;
                if (gameObject != null)
                {
                    EzPool.Despawn(gameObject);
                    gameObject = null;
                }
            }
        }

        public void SetActive(bool active)
        {
            if (gameObject == null)
            {
                return;
            }

            gameObject.SetActive(active);
        }
    }
}
