using UnityEngine;

namespace SmllGame
{
    /// <summary>
    /// The hero: while the game runs it fires a bullet every m_interval seconds from the hero
    /// parent, along the flat direction the aim line turned it to.
    /// </summary>
    public class SG1Hero : MonoBehaviour
    {
        public SmallGame_1Mgr m_mgr;
        public string m_bulletTag = "Bullet";
        public float m_interval = 0.5f;
        private float m_timeTemp;

        private void Update()
        {
            if (m_mgr == null || !m_mgr.m_begin)
            {
                return;
            }
            m_timeTemp += Time.deltaTime;
            if (m_timeTemp >= m_interval)
            {
                m_timeTemp -= m_interval;
                Shoot();
            }
        }

        public void Shoot()
        {
            Vector3 tDir = m_mgr.m_heroParent.forward;
            tDir.y = 0;
            if (tDir.sqrMagnitude < 1e-6f)
            {
                return;
            }
            var tBullet = m_mgr.LoadObj(m_bulletTag);
            tBullet.transform.position = m_mgr.m_heroParent.position;
            tBullet.GetComponent<SG1Bullet>().Init(m_mgr, m_bulletTag, tDir.normalized);
        }
    }
}
