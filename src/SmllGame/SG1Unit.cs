using UnityEngine;

namespace SmllGame
{
    /// <summary>
    /// A pooled enemy that walks the manager's path points in order at m_speed, keeping the sideways
    /// offset it was spawned with. Reaching the end of the path damages the hero; bullets take its
    /// hit points, and either way it goes back to its pool.
    /// </summary>
    public class SG1Unit : MonoBehaviour
    {
        public string m_poolTag;
        public int m_baseId;
        public int m_maxHp = 1;
        public int m_damage = 1;
        public float m_speed = 2f;
        internal int m_hp;

        private SmallGame_1Mgr m_mgr;
        private SG1PathPoint m_target;
        private Vector3 m_offset;

        public void Init(SmallGame_1Mgr mgr, string poolTag, Vector3 dir, SG1PathPoint point)
        {
            m_mgr = mgr;
            m_poolTag = poolTag;
            m_target = point;
            m_hp = m_maxHp;
            // The offset across the walking direction, e.g. the random z of a unit walking along x.
            Vector3 tRel = transform.position - point.transform.position;
            m_offset = tRel - dir.normalized * Vector3.Dot(tRel, dir.normalized);
            m_offset.y = 0;
            transform.forward = dir;
        }

        private void Update()
        {
            if (m_target == null)
            {
                return;
            }
            Vector3 tGoal = m_target.transform.position + m_offset;
            Vector3 tPos = Vector3.MoveTowards(transform.position, tGoal, m_speed * Time.deltaTime);
            if (tPos != transform.position)
            {
                transform.forward = tPos - transform.position;
            }
            transform.position = tPos;
            if ((tGoal - tPos).sqrMagnitude > 1e-6f)
            {
                return;
            }
            m_target = m_mgr.GetNextPathPoint(m_target);
            if (m_target == null)
            {
                m_mgr.DamageHero(m_baseId, m_damage);
                m_mgr.CacheEnemy(gameObject);
            }
        }

        public void Hit(int damage)
        {
            if (m_hp <= 0)
            {
                return;
            }
            m_hp -= damage;
            m_mgr.DamageEnemy(m_baseId, damage);
            if (m_hp <= 0)
            {
                m_target = null;
                m_mgr.CacheEnemy(gameObject);
            }
        }
    }
}
