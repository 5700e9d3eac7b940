/*
 * Name-keyed object pool. Init4Game must run first: it sets the static Instance, takes the first
 * child as the parking root and maps each prefab by its name. Get takes the first parked object,
 * creating one when the list is empty. Cache parks an object in the list matching its GameObject
 * name, so that name must stay unchanged. Objects are only re-parented here, never deactivated.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleBrick
{
    public class BattleBrickCache : MonoBehaviour
    {
        public Dictionary<string, List<GameObject>> m_cache = new Dictionary<string, List<GameObject>>(5);

        private Dictionary<string, GameObject> m_prefabDic = new Dictionary<string, GameObject>(30);

        public GameObject[] m_cachePrefabs;

        private static BattleBrickCache _instance;

        public static BattleBrickCache Instance
        {
            get { return _instance; }
        }

        private Transform m_cacheRoot;

        public void Init4Game()
        {
            m_cacheRoot = transform.GetChild(0);
            _instance = this;

            for (int i = 0; i < m_cachePrefabs.Length; i++)
            {
                // Two prefabs with the same name, or a second Init4Game call, make Dictionary.Add
                // throw.
                m_prefabDic.Add(m_cachePrefabs[i].name, m_cachePrefabs[i]);
            }
        }

        // 根据名称获取
        public GameObject Get(string name)
        {
            if (!m_cache.ContainsKey(name) || m_cache[name].Count == 0)
            {
                LoadGameObject(name);
            }

            // LoadGameObject has just added one object, so index 0 always exists here.
            var obj = m_cache[name][0];
            m_cache[name].RemoveAt(0);
            return obj;
        }

        private void LoadGameObject(string name)
        {
            if (!m_prefabDic.ContainsKey(name))
            {
                throw new System.Exception("No this Prefab " + name);
            }

            var go = GameObject.Instantiate(m_prefabDic[name]);
            go.transform.SetParent(m_cacheRoot);
            // The name is reset to the pool key so that Cache can find the object's list later.
            go.name = name;
            if (!m_cache.ContainsKey(name))
            {
                m_cache.Add(name, new List<GameObject>());
            }

            m_cache[name].Add(go);
        }

        public void Cache(GameObject go)
        {
            if (!m_cache.ContainsKey(go.name))
            {
                // An object whose name has no list is logged and left where it is.
                Debug.LogError("BrickBall Cahe Error !" + go.name);
                return;
            }

            m_cache[go.name].Add(go);
            go.transform.SetParent(m_cacheRoot);
        }

        public void DisposeAllObj()
        {
        }
    }
}
