/*
 * Runs a small game scene. Init builds one object pool per SGPoolTag and numbers the path points.
 * Enemies are then taken from the pools, placed near m_spawnParent with a random Z offset, and
 * started on m_paths[0]. FingerSet turns the hero toward a raycast hit and draws an aim line that
 * bounces off edge colliders. Damage goes out through the two delegates set by SetCallBack.
 * ResetAllRes returns active units and bullets to their pools and clears m_begin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lean.Touch;
using UnityEngine;

namespace SmllGame
{
    /// <summary>
    /// 这个是魔法小球
    /// </summary>
    public class SmallGame_1Mgr : MonoBehaviour
    {
        private int m_baseId;
        [SerializeField]
        public SGPoolTag[] m_resPool;
        public Transform m_resParent;
        public Transform m_spawnParent;
        internal bool m_begin;
        public SG1PathPoint[] m_paths;
        public Transform m_heroParent;
        public SG1Hero m_heroCtrl;
        public LineRenderer m_lineRender;
        public Camera m_camera;
        public Action<int, int> m_DamageEnemy;
        public Action<int, int> m_DamageHero;
        /// <summary>
        /// Pools are keyed by SGPoolTag name. A duplicate name in m_resPool makes Dictionary.Add
        /// throw during Init.
        /// </summary>
        internal Dictionary<string, SMPool> m_pools = new Dictionary<string, SMPool>(5);
        /// <summary>
        /// The maximum number of points in the aim line, counting the hero's start point, so 4
        /// allows up to three hits.
        /// </summary>
        protected int m_lineCount = 4;
        /// <summary>
        /// The spawn period in seconds used by SpawnEnemey.
        /// </summary>
        private float m_timeInterval = 0.2f;
        private float m_count = 10;
        private bool m_haveInit = false;
        public float m_lineSize = 0.2f;
        /// <summary>
        /// SetCallBack has to be called before DamageEnemy or DamageHero, because both invoke their
        /// delegate directly.
        /// </summary>
        public void SetCallBack(Action<int, int> callback1, Action<int, int> callback2)
        {
            m_DamageEnemy = callback1;
            m_DamageHero = callback2;
        }
        public void DamageEnemy(int enemyID, int damage)
        {
            m_DamageEnemy(enemyID, damage);
        }
        public void DamageHero(int enemyID, int damage)
        {
            m_DamageHero(enemyID, damage);
        }

        // Start is called before the first frame update
        void Start()
        {

        }
        void OnDestroy()
        {

        }
        private float m_timeTemp;

        // Update is called once per frame
        void Update()
        {
            if (!m_begin)
            {
                return;
            }
        }
        [ContextMenu("=========开始")]
        void TestBegin()
        {
            m_begin = true;
            Init();
        }
        public void Init()
        {
            m_lineRender.gameObject.SetActive(false);
            // Pools and path indices are built only once, guarded by m_haveInit. A later Init, for
            // example after ResetAllRes, only hides the line and sets m_begin.
            if (!m_haveInit)
            {
                for (int i = 0; i < m_resPool.Length; i++)
                {
                    SMPool pool = new SMPool(m_resPool[i].obj);
                    m_pools.Add(m_resPool[i].name, pool);
                }
                for (int i = 0; i < m_paths.Length; i++)
                {
                    // The stored index is what GetNextPathPoint uses to step to the next entry.
                    m_paths[i].m_index = i;
                }
                m_haveInit = true;
            }

            m_begin = true;
        }


        /// <summary>
        /// 获取下一个节点
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public SG1PathPoint GetNextPathPoint(SG1PathPoint point)
        {
            int tIndex = point.m_index;
            tIndex += 1;
            // Example: with three paths, a point with index 1 returns m_paths[2], and index 2
            // returns null to mark the end.
            if (m_paths.Length <= tIndex)
            {
                return null;
            }
            return m_paths[tIndex];
        }

        /// <summary>
        /// 清除所有资源
        /// </summary>
        public void ResetAllRes()
        {
            // GetComponentsInChildren without includeInactive only finds units on active objects.
            var units = m_resParent.GetComponentsInChildren<SG1Unit>();
            for (int i = 0; i < units.Length; i++)
            {
                CacheEnemy(units[i].gameObject);
            }
            ClearAllBullet();
            CloseLineRender();
            m_begin = false;
        }


        internal void HandleSpawnEnemy()
        {
            // SpawnEnemey is gated by a timer, so the timer only advances when this is called
            // every frame.
            SpawnEnemey();
        }


        public void FingerSet(LeanFinger finger)
        {
            DrawAimLine(finger.ScreenPosition);
            m_lineRender.gameObject.SetActive(true);
        }
        private void FingerDown(LeanFinger finger)
        {

        }
        public void CloseLineRender()
        {
            m_lineRender.gameObject.SetActive(false);
        }


        /// <summary>
        /// 生成敌人
        /// </summary>
        private void SpawnEnemey()
        {
            Vector3 pos = m_spawnParent.position;
            this.m_timeTemp += Time.deltaTime;
            if (m_timeTemp >= m_timeInterval)
            {
                // Subtracting the interval keeps the leftover time: with a 0.2 s interval and 0.25
                // s accumulated, 0.05 s carries over. Only one enemy spawns per call, even if
                // several intervals have passed.
                m_timeTemp -= m_timeInterval;
                var temp = m_pools["Enemy1"].Get();
                temp.transform.SetParent(m_resParent);
                temp.transform.localScale = Vector3.one;
                temp.SetActive(true);
                float random = UnityEngine.Random.Range(-1f, 1f);
                // The spawn point is moved along world Z by a random amount between -1 and 1.
                Vector3 offset = Vector3.forward * random;
                temp.transform.position = offset + pos;
                var unit = temp.GetComponent<SG1Unit>();
                unit.Init(this, "Enemy1", Vector3.right,m_paths[0]);
            }
        }


        [ContextMenu("=====创建========")]
        void TestCreate()
        {

            var temp = m_pools["Enemy1"].Get();
            temp.transform.SetParent(m_resParent);
            temp.transform.localScale = Vector3.one;
            temp.SetActive(true);
            float random = UnityEngine.Random.Range(-1f, 1f);
            Vector3 offset = Vector3.forward * random + m_spawnParent.position;
            temp.transform.position = offset;
            var unit = temp.GetComponent<SG1Unit>();
            unit.Init(this, "Enemy1", Vector3.right, m_paths[0]);
        }






        public void CacheObj(GameObject obj, string poolTag)
        {
            // An unknown tag logs an error, and the object is left as it is without being pooled.
            if (!m_pools.ContainsKey(poolTag))
            {
                Debug.LogError("SG1 Cache Failed" + obj.name);
                return;
            }
            m_pools[poolTag].Cache(obj);
        }
        public void CacheEnemy(GameObject obj)
        {
            var unit = obj.GetComponent<SG1Unit>();
            CacheObj(obj, unit.m_poolTag);
        }

        private void SetLinePos()
        {

        }
        public GameObject LoadObj(string objName)
        {
            // Unlike LoadEnemy, this only reparents the object; it does not activate it or reset
            // its scale.
            var tEnemy = m_pools[objName].Get();
            tEnemy.transform.SetParent(m_resParent);
            return tEnemy;
        }
        private void DrawAimLine(Vector2 screenPos)
        {
            // The mask 1 << 21 only hits layer 21. On a hit, the hero turns to face the point, and
            // a red debug line is drawn there for 100 seconds.
            if (Physics.Raycast(m_camera.ScreenPointToRay(screenPos), out var tHit, float.MaxValue, 1 << 21))
            {
                Debug.DrawLine(tHit.point, tHit.point + Vector3.up * 10, Color.red, 100);
                m_heroParent.LookAt(tHit.point);
            }


            List<Vector3> lineList = new List<Vector3>(10);
            Vector3 temPos = m_heroParent.position;
            // If the aim ray missed, tHit keeps its default value, so the line direction points
            // from the hero toward the world origin.
            Vector3 tDir = tHit.point - temPos;
            lineList.Add(temPos);
            do
            {
                // Each step casts from the last point along the current direction against the
                // SG1_Edge layer. A miss ends the line early.
                if (!Physics.Raycast(temPos, tDir.normalized, out var tHitPoint, float.MaxValue, LayerMask.GetMask("SG1_Edge")))
                {
                    break;

                }
                Vector3 tPoint = tHitPoint.point;
                // The stored point is flattened to y = 0, but the next cast starts from the
                // unflattened hit point.
                tPoint.y = 0;
                lineList.Add(tPoint);
                // Reflect mirrors the direction about the surface normal: (1,0,1) hitting a wall
                // with normal (-1,0,0) becomes (-1,0,1).
                tDir = Vector3.Reflect(tDir, tHitPoint.normal);
                temPos = tHitPoint.point;

            } while (lineList.Count < m_lineCount);
            m_lineRender.endWidth = m_lineSize;
            m_lineRender.startWidth = m_lineSize;
           var tArray= lineList.ToArray();
            m_lineRender.positionCount = tArray.Length;
            m_lineRender.SetPositions(tArray);

        }

        /// <summary>
        /// Same placement as SpawnEnemey, but with no timer, a pool chosen by res, and baseId set
        /// after Init. m_pools[res] throws KeyNotFoundException for an unknown name.
        /// </summary>
        public GameObject LoadEnemy(string res,int baseId)
        {
            Vector3 pos = m_spawnParent.position;
           var temp = m_pools[res].Get();
            temp.transform.SetParent(m_resParent);
            temp.transform.localScale = Vector3.one;
            temp.SetActive(true);
            float random = UnityEngine.Random.Range(-1f, 1f);
            Vector3 offset = Vector3.forward * random;
            temp.transform.position = offset + pos;

            var unit = temp.GetComponent<SG1Unit>();
            unit.Init(this, res, Vector3.right, m_paths[0]);
            unit.m_baseId = baseId;
            Debug.LogError("=======enemy is " + temp.name + " layer is " + UnityEngine.LayerMask.LayerToName(temp.layer));
            return temp;
        }


        /// <summary>
        /// 清理所有子弹
        /// </summary>
        public void ClearAllBullet()
        {
            // Bullets on inactive objects are not found. The activeSelf check also skips any
            // bullet whose own object is inactive.
            var bullets= m_resParent.GetComponentsInChildren<SG1Bullet>();
            for (int i = 0; i < bullets.Length; i++)
            {
                if (bullets[i].gameObject.activeSelf)
                {
                    CacheObj(bullets[i].gameObject, bullets[i].m_poolTag);
                }
            }
        }
    }
}
