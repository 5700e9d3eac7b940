using UnityEngine;

namespace SmllGame
{
    /// <summary>
    /// A pooled bullet flying flat at m_speed. It bounces off SG1_Edge colliders up to m_bounceTimes
    /// times, hits the first unit in its way, and goes back to its pool on a hit, after the last
    /// bounce or after m_lifeTime seconds. The touch plane (layer 21) is ignored.
    /// </summary>
    public class SG1Bullet : MonoBehaviour
    {
        public string m_poolTag;
        public float m_speed = 10f;
        public float m_radius = 0.2f;
        public int m_damage = 1;
        public int m_bounceTimes = 3;
        public float m_lifeTime = 5f;

        private SmallGame_1Mgr m_mgr;
        private Vector3 m_dir;
        private int m_bounced;
        private float m_life;
        private RaycastHit[] m_hits = new RaycastHit[16];

        public void Init(SmallGame_1Mgr mgr, string poolTag, Vector3 dir)
        {
            m_mgr = mgr;
            m_poolTag = poolTag;
            m_dir = dir;
            m_dir.y = 0;
            m_dir.Normalize();
            m_bounced = 0;
            m_life = 0;
            transform.forward = m_dir;
        }

        private void Update()
        {
            if (m_mgr == null)
            {
                return;
            }
            m_life += Time.deltaTime;
            if (m_life >= m_lifeTime)
            {
                Back();
                return;
            }

            int edgeLayer = LayerMask.NameToLayer("SG1_Edge");
            float tDist = m_speed * Time.deltaTime;
            Vector3 tPos = transform.position;
            // A frame's flight can bounce more than once near a corner.
            for (int step = 0; step < 4 && tDist > 0; step++)
            {
                int count = Physics.SphereCastNonAlloc(tPos, m_radius, m_dir, m_hits, tDist, ~(1 << 21));
                bool bounced = false;
                for (int i = 0; i < count; i++)
                {
                    var tHit = m_hits[i];
                    var unit = tHit.collider.GetComponentInParent<SG1Unit>();
                    if (unit != null)
                    {
                        unit.Hit(m_damage);
                        Back();
                        return;
                    }
                    if (tHit.collider.gameObject.layer == edgeLayer && tHit.distance > 0)
                    {
                        // Stops a hair off the wall and leaves along the reflected direction.
                        tPos += m_dir * tHit.distance + tHit.normal * 0.01f;
                        tDist -= tHit.distance;
                        m_dir = Vector3.Reflect(m_dir, tHit.normal);
                        m_dir.y = 0;
                        m_dir.Normalize();
                        transform.forward = m_dir;
                        m_bounced++;
                        bounced = true;
                        break;
                    }
                }
                if (m_bounced > m_bounceTimes)
                {
                    Back();
                    return;
                }
                if (!bounced)
                {
                    tPos += m_dir * tDist;
                    tDist = 0;
                }
            }
            transform.position = tPos;
        }

        private void Back()
        {
            m_mgr.CacheObj(gameObject, m_poolTag);
            m_mgr = null;
        }
    }
}
