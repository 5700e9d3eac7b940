/*
 * Pools pooled GameObjects by name, creating each Pool on demand from a prefab loaded through
 * AddressablesLoader. Spawns of effects, UI and sounds are throttled by per-type live counters
 * checked against limits. TrySpawn decides whether a request proceeds, counts it, and either
 * spawns at once or queues the spawn until the async load finishes. Spawn takes an instance from
 * the Pool, parents and places it, and toggles its HideNode children. Despawn returns instances
 * and decrements the counter for counted objects carrying AutoDespawn. Update ticks Timer, which
 * drives CheckExpireObj.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DrareRia;
using DrareRia.Package;
using System;
using DrareRia.Audio;
using table;


namespace Battle
{
    public class EzPool : MonoBehaviour
    {
        /// <summary>
        /// This is set in Awake. Every static method reads it, so calling them before Awake throws
        /// NullReferenceException.
        /// </summary>
        public static EzPool Instance;
        /// <summary>
        /// Live counted spawns per type. TrySpawn increments it for non-forced requests, Despawn
        /// decrements it, and ReleaseAll resets it to zero.
        /// </summary>
        private Dictionary<PoolType,int> spawnedCounts=new Dictionary<PoolType,int>();
        /// <summary>
        /// Each type defaults to 10 in Awake, and SetSpawnLimit replaces the values.
        /// </summary>
        private Dictionary<PoolType,int> spawnedCountLimts=new Dictionary<PoolType,int>();
        /// <summary>
        /// Live objects from forced spawns, which were not counted and so are not decremented.
        /// </summary>
        private HashSet<GameObject> forcedSpawns=new HashSet<GameObject>();
        /// <summary>
        /// When true, about half of non-forced spawns are skipped and every HideNode child is
        /// hidden. When false, HideNode children are shown with a probability taken from config.
        /// </summary>
        public bool enableHideNode=true;
        private List<PoolInfo> poolInfos = new List<PoolInfo>();
        private Dictionary<string, Pool> poolDictionary = new Dictionary<string, Pool>();
        /// <summary>
        /// Queued spawn actions per pool name. A key being present means a load for that name is
        /// still in flight.
        /// </summary>
        private Dictionary<string, List<Action>> spawnCallbacks = new Dictionary<string, List<Action>>();

        private Canvas canvas;
        private Camera camera;

        /// <summary>
        /// The canvas is found by object name and cached. If no such object exists, it stays null
        /// and is searched for again on the next access.
        /// </summary>
        private Canvas Canvas
        {
            get
            {
                if (canvas == null)
                {
                    var canvasGo = GameObject.Find("Canvas");
                    if (canvasGo != null)
                    {
                        canvas = canvasGo.GetComponent<Canvas>();
                    }
                }
                return canvas;
            }
        }

        /// <summary>
        /// The camera is looked up by the object name "Main Camera" and cached the same way as
        /// Canvas.
        /// </summary>
        private Camera Camera
        {
            get
            {
                if (camera == null)
                {
                    var cameraGo = GameObject.Find("Main Camera");
                    if (cameraGo != null)
                    {
                        camera = cameraGo.GetComponent<Camera>();
                    }
                }
                return camera;
            }
        }

        /// <summary>
        /// All three types must be added to both dictionaries here. TrySpawn indexes them directly,
        /// so a missing type throws KeyNotFoundException.
        /// </summary>
        void Awake()
        {
            Instance = this;
            spawnedCounts.Add(PoolType.Effect,0);
            spawnedCounts.Add(PoolType.UI,0);
            spawnedCounts.Add(PoolType.Sound,0);
            spawnedCountLimts.Add(PoolType.Effect,10);
            spawnedCountLimts.Add(PoolType.UI,10);
            spawnedCountLimts.Add(PoolType.Sound,10);
        }
        
        public static void TryPlaySound(string sound)
        {
            TryPlaySound(sound, Vector3.zero);
        }
        /// <summary>
        /// Nothing plays when there is no AudioManager or sound is off.
        /// </summary>
        public static void TryPlaySound(string sound,Vector3 position)
        {
            var audioMgr=SingletonBehaviour<DrareRia.Audio.AudioManager>.Instance;
            // For this AppStore value, each call instantiates a fresh copy through Addressables.
            // That copy bypasses the pool and the Sound counter, and it ignores position.
            if(PackageConfig.AppStore=="MhtHW")
            {
                if(audioMgr==null||(!audioMgr.IsSoundOn))
                    return;
                AddressablesLoader.LoadGameObjectAsync(sound, o =>
                {
                    var go=GameObject.Instantiate(o);
                });
                
            }
            else
            {
                if(audioMgr==null||(!audioMgr.IsSoundOn))
                    return;
                // Sounds are pooled as non-forced Sound spawns, so they obey the Sound limit and
                // the random skip.
                TrySpawn(sound,position,Quaternion.identity,null,null,false,PoolType.Sound);
            }
            
        }
        public static void TrySpawn(string poolName, Action<GameObject> spawnedCallback = null)
        {
            TrySpawn(poolName, Vector3.zero, Quaternion.identity, null, spawnedCallback);
        }
        public static void TrySpawn(string poolName, Vector3 position, Action<GameObject> spawnedCallback = null, bool mustSpawn = false)
        {
            TrySpawn(poolName, position, Quaternion.identity, null, spawnedCallback, mustSpawn);
        }

        public static void TrySpawn(string poolName, Vector3 position, Quaternion rotate, Action<GameObject> spawnedCallback = null, bool mustSpawn = false)
        {
            TrySpawn(poolName, position, rotate, null, spawnedCallback, mustSpawn);
        }
        /// <summary>
        /// 会自动从对象池动态实例化资源
        /// </summary>
        /// <param name="poolName"></param>
        /// <param name="position"></param>
        /// <param name="rotate"></param>
        /// <param name="parent"></param>
        /// <param name="mustSpawn"></param>
        /// <param name="spawnedCallback"></param>
        public static void TrySpawn(string poolName, Vector3 position, Quaternion rotate, Transform parent, Action<GameObject> spawnedCallback = null, bool mustSpawn = false,PoolType poolType= PoolType.Effect)
        {
            // The count is read before any branch, so the poolType must be one of the three
            // registered in Awake.
            int count=Instance.spawnedCounts[poolType];
            // A request is forced when the caller asks for it or the name is in the common config
            // EffectList. Forced requests bypass every throttle below and are never counted.
            mustSpawn=mustSpawn||table.Config.Instance.GetCommon().EffectList.Contains(poolName);
            // For example, with a limit of 10 and 10 live Effect spawns, the callback receives
            // null at once.
            if(!mustSpawn&&count>= Instance.spawnedCountLimts[poolType])
            {
                spawnedCallback?.Invoke(null);
                return;
            }
            else
            {
                // While a load is pending, non-forced requests for that name are dropped rather
                // than queued.
                if (!mustSpawn && Instance.spawnCallbacks.ContainsKey(poolName))
                {
                    spawnedCallback?.Invoke(null);
                    return;
                }
                else if (!mustSpawn && Instance.enableHideNode && UnityEngine.Random.Range(0, 100) < 50)
                {
                    spawnedCallback?.Invoke(null);
                    return;

                }
                else
                {
                    if(!mustSpawn)
                        Instance.spawnedCounts[poolType]=count+1;
                    if (Instance.poolDictionary.ContainsKey(poolName))
                    {
                        // The pool already exists, so the callback runs before TrySpawn returns.
                        TrySpawnPoolObj();
                    }
                    else
                    {
                        if (Instance.spawnCallbacks.TryGetValue(poolName, out var callbackList))
                        {
                            // Only forced requests reach this branch while a load is pending,
                            // because non-forced ones returned earlier. The request joins the
                            // queue.
                            callbackList.Add(TrySpawnPoolObj);
                        }
                        else
                        {
                            Instance.spawnCallbacks.Add(poolName, new List<Action> { TrySpawnPoolObj });
                            // The first request for a name creates the queue and then starts the
                            // async load.
                            AddressablesLoader.LoadGameObjectAsync(poolName, o =>
                            {
                                // This guard avoids AddPoolInfo's duplicate-name error. The new
                                // pool starts empty and can grow, so each spawn instantiates until
                                // instances are returned.
                                if (!Instance.poolDictionary.ContainsKey(poolName))
                                    AddPool(new PoolInfo(o.name, o, 0, false));

                                if (Instance.spawnCallbacks.TryGetValue(poolName, out var callbackList))
                                {
                                    foreach (var item in callbackList)
                                    {
                                        item.Invoke();
                                    }
                                }
                                // The queue is removed after it runs, so later requests for this
                                // name go down the synchronous path.
                                Instance.spawnCallbacks.Remove(poolName);
                            }
                            );

                        }
                    }
                }
            }
            // Forced spawns are recorded so that Despawn can tell them apart and leave the
            // counters alone.
            void TrySpawnPoolObj()
            {
                var spawned = Spawn(poolName, position, rotate, parent);
                if(mustSpawn&&spawned!=null)
                    Instance.forcedSpawns.Add(spawned);
                spawnedCallback?.Invoke(spawned);
            }

        }

        public static GameObject Spawn(string poolName)
        {
            return Spawn(poolName, Vector3.zero, Quaternion.identity, null);
        }

        public static GameObject Spawn(string poolName, Vector3 position)
        {
            return Spawn(poolName, position, Quaternion.identity, null);
        }

        public static GameObject Spawn(string poolName, Vector3 position, Quaternion rotate)
        {
            return Spawn(poolName, position, rotate, null);
        }
        /// <summary>
        /// 返回池对象
        /// </summary>
        /// <param name="poolName">池名</param>
        /// <param name="position"></param>
        /// <param name="rotate"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static GameObject Spawn(string poolName, Vector3 position, Quaternion rotate, Transform parent)
        {
            // This is null when the pool is unknown or a fixed-size pool is exhausted.
            GameObject go = Instance.GetObjectFromPool(poolName);
            if (go == null)
            {
                Debug.LogError($"Get {poolName} FromPool is Null");
                return null;
            }
            //设置父对象为对象池
            if (parent == null && Instance != null)
            {
                parent = Instance.transform;
            }
            if (parent == null)
            {
                Destroy(go);
                return null;
            }
            // Position and rotation are applied as local values. With the default parent, they are
            // relative to the EzPool object.
            go.transform.SetParent(parent);
            go.transform.localRotation = rotate;
            go.transform.localPosition = position;
            if (Instance.enableHideNode)
            {
                // GetComponentInChildren also searches the root, so the root itself may be listed
                // in hideNodes.
                var node = go.GetComponentInChildren<HideNode>();
                if (node != null)
                {
                    foreach (var item in node.hideNodes)
                    {
                        if (item != null)
                        {
                            item.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                var node = go.GetComponentInChildren<HideNode>();
                if (node != null)
                {
                    var rnd=UnityEngine.Random.Range(0, 100);
                    foreach (var item in node.hideNodes)
                    {
                        if (item != null)
                        {
                            // One roll is shared by all nodes. For example, if EffectLimit[3] is
                            // 30, rolls 0 to 29 show every node, so they appear on about 30% of
                            // spawns.
                            item.SetActive(rnd < table.Config.Instance.GetCommon().EffectLimit[3]);
                        }
                    }
                }
            }
            // NextAvailableObject activated the object. If it is inactive now, setup switched it
            // off, for instance because the root is in its own hideNodes. It is returned to the
            // pool at once.
            if (!go.activeSelf)
            {
                Despawn(go);
                return null;
            }
            return go;
        }
        /// <summary>
        /// Spawns a pooled UI element and places it over a world position. The world position goes
        /// to screen space through the main camera, then into the parent rect's local space through
        /// the canvas camera.
        /// </summary>
        public static void TrySpawnUI(string poolName, Vector3 worldPosition, Transform parent, Action<GameObject> callback = null)
        {
            TrySpawn(poolName, Vector3.zero, Quaternion.identity, null, (go) =>
            {
                if (go == null)
                {
                    return;
                }
                if (parent == null)
                {
                    parent = Instance.transform;
                }
                go.transform.SetParent(parent);
                var mainCamera=Instance.Camera;
                // Without a camera, the spawned element stays under its new parent and the
                // callback is never called.
                if(mainCamera==null)
                    return;
                var screenPos = mainCamera.WorldToScreenPoint(worldPosition);
                // Assigning a Vector2 back into the Vector3 sets the depth to zero.
                screenPos = new Vector2(screenPos.x, screenPos.y);
                var canvas = Instance.Canvas;
                if (parent.TryGetComponent<RectTransform>(out var parentRect))
                {
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, screenPos, canvas.worldCamera, out var position);
                    go.GetComponent<RectTransform>().anchoredPosition = position;
                }
                else
                {
                    Debug.LogWarning($"parent == null? {poolName} {parent == Instance.transform}");
                    go.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                }
                // SetParent keeps the world transform, which changes the local scale under a
                // scaled canvas. Resetting the scale restores the prefab's size.
                go.transform.localScale = Vector3.one;
                callback?.Invoke(go);
            }, false, PoolType.UI);
        }
        /// <summary>
        /// Objects with ParticleDespawn stop emitting and return later through
        /// ParticleDespawn.Despawn. All other objects return immediately.
        /// </summary>
        public static void TryDespawn(GameObject go)
        {
            //粒子自动回收
            var particleDespawn=go.GetComponent<ParticleDespawn>();
            if(particleDespawn!=null)
            {
                particleDespawn.Despawn();
            }
            else
            {
                Despawn(go);
            }
        }
        /// <summary>
        /// Returns the root object, then every still-active pooled instance under it. The root is
        /// pooled by then, so the loop skips it.
        /// </summary>
        public static void Despawn(GameObject go)
        {
            Instance.ReturnObjectToPool(go);
            // Remove returns true for forced spawns, which are never decremented. Only non-forced
            // objects with AutoDespawn lower a counter.
            if(!Instance.forcedSpawns.Remove(go)&&go.GetComponent<AutoDespawn>()!=null)
            {
                PoolType poolType;
                // The type is inferred from components: AudioSource means Sound, CanvasRenderer
                // means UI, and anything else is Effect. This must match the type the object was
                // counted under.
                if(go.GetComponent<AudioSource>()!=null)
                {
                    poolType=PoolType.Sound;
                }
                else if(go.GetComponent<CanvasRenderer>())
                {
                    poolType=PoolType.UI;
                }
                else
                {
                    poolType=PoolType.Effect;
                }
                Instance.spawnedCounts[poolType]--;
            }
            // Passing true includes inactive children, so hidden nested pooled objects are
            // returned too.
            foreach (var item in go.GetComponentsInChildren<PoolObject>(true))
            {
                if (!item.isPooled)
                {
                    Instance.ReturnObjectToPool(item.gameObject);
                    if(!Instance.forcedSpawns.Remove(item.gameObject)&&item.GetComponent<AutoDespawn>()!=null)
                    {
                        PoolType poolType;
                        if(item.GetComponent<AudioSource>()!=null)
                        {
                            poolType=PoolType.Sound;
                        }
                        else if(item.GetComponent<CanvasRenderer>())
                        {
                            poolType=PoolType.UI;
                        }
                        else
                        {
                            poolType=PoolType.Effect;
                        }
                        Instance.spawnedCounts[poolType]--;
                    }
                }
            }
        }
        /// <summary>
        /// The list order must be Effect, UI, Sound, and it needs at least three elements.
        /// </summary>
        public static void SetSpawnLimit(List<int> limitCounts)
        {
            Instance.spawnedCountLimts[PoolType.Effect]=limitCounts[0];
            Instance.spawnedCountLimts[PoolType.UI]=limitCounts[1];
            Instance.spawnedCountLimts[PoolType.Sound]=limitCounts[2];
        }
        /// <summary>
        /// Writes one line such as "SpawnCount Effect:3  UI:0  Sound:1".
        /// </summary>
        static void PrintSpawnCount()
        {
            var log="SpawnCount ";
            foreach(var iter in Instance.spawnedCounts)
            {
                log+=iter.Key.ToString()+":"+iter.Value.ToString();
                log+="  ";
            }
            Debug.Log(log);
        }
        //添加对象信息
        public static void AddPool(PoolInfo poolInfo)
        {
            Instance.AddPoolInfo(poolInfo);
        }
        /// <summary>
        /// Destroys every pool whose TryReleaseAll succeeds; the others stay registered. It resets
        /// all counters and drops queued spawns. A load still in flight will still create its pool,
        /// but its queued spawns will not run.
        /// </summary>
        public void ReleaseAll()
        {
            // ToList copies the keys, so entries can be removed while looping.
            foreach (var key in poolDictionary.Keys.ToList())
            {
                if (poolDictionary[key].TryReleaseAll())
                {

                    poolDictionary.Remove(key);
                    poolInfos.RemoveAll(x => x.poolName == key);
                }
            }
            foreach(var iter in spawnedCounts.Keys.ToArray())
            {
                spawnedCounts[iter]=0;
            }
            Instance.spawnCallbacks.Clear();
        }
        //Add new pool
        public void AddPoolInfo(PoolInfo poolInfo)
        {
            // Empty names are rejected. Duplicate names are rejected by a linear scan over
            // poolInfos.
            if (poolInfo.poolName.Length == 0)
            {
                Debug.LogError("Pool does not have a name!");
                return;
            }

            Pool pool;
            //can't duplicate pool names as we look it up via string name
            for (int i = 0; i < poolInfos.Count; i++)
            {
                if (poolInfos[i].poolName.Equals(poolInfo.poolName))
                {
                    Debug.LogError("duplicated name " + poolInfo.poolName);
                    return;
                }
            }
            //add this pool info to our list
            poolInfos.Add(poolInfo);
            pool = new Pool(poolInfo.poolName, poolInfo.prefab, poolInfo.poolSize, poolInfo.fixedSize);
            poolDictionary[poolInfo.poolName] = pool;
        }
        /// <summary>
        /// Returns null, with a log message, when the name is unknown or the pool cannot supply an
        /// object.
        /// </summary>
        public GameObject GetObjectFromPool(string poolName)
        {

            GameObject availableObject = null;

            if (poolDictionary.ContainsKey(poolName))
            {
                availableObject = poolDictionary[poolName].NextAvailableObject();

                if (availableObject == null)
                {
                    Debug.LogWarning("No object available in pool. Consider setting fixedSize to false.: " + poolName);
                }
            }
            else
            {
                Debug.LogError("Invalid pool name specified: " + poolName);
            }

            return availableObject;
        }
        public void ReturnObjectToPool(GameObject go)
        {
            var po = go.GetComponent<PoolObject>();

            if (po == null)
            {
                Debug.LogWarning("Specified object is not a pooled instance: " + go.name);
                return;
            }
            if (poolDictionary.ContainsKey(po.poolName))
            {
                poolDictionary[po.poolName].ReturnObjectToPool(po);
            }
            else
            {
                Debug.LogWarning("No pool available with name: " + po.poolName);
            }
        }
        /// <summary>
        /// DestroyImmediate runs PoolObject.OnDestroy, which removes the object from its pool's
        /// bookkeeping through RemovePoolObject.
        /// </summary>
        public void DestroyObject(GameObject go)
        {
            var po = go.GetComponent<PoolObject>();

            if (po == null)
            {
                Debug.LogWarning("Specified object is not a pooled instance: " + go.name);
                return;
            }
            if (poolDictionary.ContainsKey(po.poolName))
            {
                DestroyImmediate(go);
            }
            else
            {
                Debug.LogWarning("No pool available with name: " + po.poolName);
            }
        }
        /// <summary>
        /// This is called from PoolObject.OnDestroy. An in-use object is first despawned, which
        /// updates the counters and moves it to the available list. It is then removed from the
        /// pool.
        /// </summary>
        public static void RemovePoolObject(PoolObject po)
        {
            if (!po.isPooled)
            {
                Despawn(po.gameObject);
            }
            Instance.RemoveObjectToPool(po);
        }
        public void RemoveObjectToPool(PoolObject po)
        {
            if (poolDictionary.ContainsKey(po.poolName))
            {
                poolDictionary[po.poolName].RemoveObjectToPool(po);
            }
            else
            {
                Debug.LogWarning("No pool available with name: " + po.poolName);
            }
        }

        /// <summary>
        /// Schedules a check through Timer every checkFrequency seconds. Each run copies the pool
        /// names and asks every pool to drop its oldest expired instance.
        /// </summary>
        public void CheckExpireObj(float expireTime, float checkFrequency)
        {
            Timer.Timeout(this, (object[] objects) =>
            {

                List<string> poolNames = new List<string>(poolDictionary.Keys);

                foreach (string poolName in poolNames)
                {
                    poolDictionary[poolName].CheckExpireObj(expireTime);
                }

                return true;
            }, checkFrequency);
        }

        public void Update()
        {
            // Timer advances only here, so scheduled expiry checks run only while this component
            // is updating.
            Timer.Update(Time.deltaTime);
        }
    }
}
