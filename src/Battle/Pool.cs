/*
 * Holds the instances of one prefab. Free instances sit in availableObjStack and handed-out ones
 * in usedObjs, while poolSize counts both. Instances are taken from the end of the free list and
 * returned to it, so the oldest free instance sits at index 0, where expiry checks look. An empty
 * fixed-size pool refuses requests; otherwise it instantiates a new instance and grows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    class Pool
    {
        bool fixedSize;
        GameObject poolObjectPrefab; // the object this pool handles
        int poolSize; //initial size - also notes the size of the expanded pool
        string poolName;
        /// <summary>
        /// The sizes of the two lists together must equal poolSize, or TryReleaseAll refuses to
        /// release.
        /// </summary>
        private List<PoolObject> availableObjStack = new List<PoolObject>();
        private List<PoolObject> usedObjs=new List<PoolObject>();
        public Pool(string poolName, GameObject poolObjectPrefab, int initialCount, bool fixedSize)
        {
            this.poolName = poolName;
            this.poolObjectPrefab = poolObjectPrefab;
            this.poolSize = initialCount;
            this.fixedSize = fixedSize;
            for (int i = 0; i < initialCount; i++)
            {
                AddObjectToPool(NewObjectInstance());
            }
        }
        /// <summary>
        /// The timestamp records when the object became free. CheckExpireObj uses it.
        /// </summary>
        void AddObjectToPool(PoolObject po)
        {
            po.gameObject.SetActive(false);
            po.time=Time.time;
            availableObjStack.Add(po);
            po.isPooled = true;
        }
        /// <summary>
        /// Ensures the instance has a PoolObject tagged with this pool's name, so EzPool can route
        /// it back here.
        /// </summary>
        private PoolObject NewObjectInstance()
        {
            GameObject go = GameObject.Instantiate(poolObjectPrefab);
            var po = go.GetComponent<PoolObject>();
            if (po == null)
            {
                po = go.AddComponent<PoolObject>();
            }
            po.poolName = poolName;
            return po;
        }

        public GameObject NextAvailableObject()
        {
            PoolObject po = null;
            if (availableObjStack.Count > 0)
            {
                // Last in, first out: for example, with [A, B, C] free, C is handed out.
                po = availableObjStack[availableObjStack.Count - 1];
                availableObjStack.RemoveAt(availableObjStack.Count - 1);
            }
            else
            {
                if (!fixedSize)
                {
                    ++poolSize;
                    po = NewObjectInstance();
                }
                else
                {
                    Debug.LogWarning("No object available & cannot grow pool: " + poolName);
                }
            }
            GameObject ret = null;
            if (po != null)
            {
                po.isPooled = false;
                ret = po.gameObject;
                // Activation triggers OnEnable on the object, which starts the AutoDespawn
                // countdown.
                ret.SetActive(true);
                usedObjs.Add(po);
            }
            return ret;
        }
        public void ReturnObjectToPool(PoolObject po)
        {
            if (poolName.Equals(po.poolName))
            {
                // This guard rejects a second return of an object that is already free.
                if (po.isPooled)
                {
                    Debug.LogError(po.gameObject.name + " is already in pool. Why are you trying to return it again? Check usage.");
                    return;
                }
                AddObjectToPool(po);
                for(int i=0;i<usedObjs.Count;i++)
                {
                    if(usedObjs[i]==po)
                    {
                        usedObjs.RemoveAt(i);
                        break;
                    }
                }
            }
            else
            {
                Debug.LogError($"Trying to add object to incorrect pool {po.poolName} {poolName}");
            }
        }
        /// <summary>
        /// Only the free list is searched. EzPool.RemovePoolObject despawns in-use objects first,
        /// so they are found here.
        /// </summary>
        public void RemoveObjectToPool(PoolObject po)
        {
            if (poolName.Equals(po.poolName))
            {
                for(int i=0;i<availableObjStack.Count;i++)
                {
                    if(ReferenceEquals(availableObjStack[i],po))
                    {
                        poolSize--;
                        availableObjStack.RemoveAt(i);
                        break;
                    }
                }
            }
            else
            {
                Debug.LogError($"Trying to remove object to incorrect pool {po.poolName} {poolName}");
            }
        }

        /// <summary>
        /// Destroys every instance and, for prefabs without BasePoolObj, releases the prefab. It
        /// returns true only in that case.
        /// </summary>
        public bool TryReleaseAll()
        {
            if(availableObjStack.Count+usedObjs.Count!=poolSize)
            {
                DrareRia.Log.Error("PoolObj Count Error");
                return false;
            }
            // Each DestroyImmediate runs OnDestroy, which calls back into this pool and removes
            // entries from these lists. Looping from the end keeps the remaining indices valid.
            for(int i=availableObjStack.Count-1;i>=0;i--)
            {
                GameObject.DestroyImmediate(availableObjStack[i].gameObject);
            }
            for(int i=usedObjs.Count-1;i>=0;i--)
            {
                GameObject.DestroyImmediate(usedObjs[i].gameObject);
            }
            // For BasePoolObj prefabs, the instances are gone but the prefab is kept and the pool
            // stays registered.
            if(poolObjectPrefab.GetComponent<BasePoolObj>()!=null)
            {
                return false;
            }
            DrareRia.AddressablesLoader.ReleaseGameObject(poolObjectPrefab);
            availableObjStack.Clear();
            usedObjs.Clear();
            return true;
        }

        /// <summary>
        /// Checks only the oldest free instance, so at most one object is removed per call, and
        /// only if it carries AutoDespawn. For example, with expireTime 60, an object returned at
        /// t=10 is destroyed at t=75.
        /// </summary>
        public void CheckExpireObj(float expireTime)
        {
           //检查头顶池是否可以清除
            if (availableObjStack.Count > 0)
            {
                var p = availableObjStack[0];
                if (Time.time - p.time > expireTime)
                {
                    //能自动移除的对象类型
                    if (p.GetComponent<AutoDespawn>() != null)
                    {
                        availableObjStack.RemoveAt(0);
                        // When OnDestroy later runs for this object, it is no longer in the free
                        // list, so poolSize is decremented only once.
                        GameObject.Destroy(p.gameObject);
                        Debug.Log("Destroy Expire Object");
                        poolSize--;
                    }
                }
            }
        }
    }
}
