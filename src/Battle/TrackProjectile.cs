/*
 * Flies in two stages driven by m_state. First it follows a curve from the launch point to a
 * landing point given to InitProjectile. Then it moves in a straight interpolation from that point
 * to the target's live position, and on arrival it damages the target and is returned to the pool
 * two seconds later. Init must run before InitProjectile, since InitProjectile uses the start
 * point Init records.
 */
using UnityEngine;

namespace Battle
{
    public class TrackProjectile : Projectile
    {
        protected float m_moveSpeed1; //从自己到落点1的速度,这里默认等于子弹速度
        protected float m_moveSpeed2; //从固定的点2到目标的速度，是SkillSetting里面设置的VIPSpeed
        protected float m_moveTemp;
        protected UnityEngine.Vector3 m_targetPoint1; //抛物线的落点1
        protected UnityEngine.Vector3 m_startPoint1; //大炮的发射点
        protected UnityEngine.Vector3 m_ctrlPoint1; //抛物线的顶点
        protected UnityEngine.Vector3 m_targetPoint2; //固定的点2
        protected int m_state = 1; // 发射阶段，1飞出去阶段，2追踪阶段，3什么也不做

        private Vector3 m_ctrlPoint2; //从点2到目标的贝塞尔曲线 的控制点

        public override void Init(RangeWeapon weapon, UnitId target)
        {
            base.Init(weapon, target);
            m_targetPoint2 = target.unit.transform.position;
            m_startPoint1 = transform.position;
        }

        public void InitProjectile(Vector3 targetP1, Vector3 forward1, float speed1, float speed2)
        {
            m_state = 1;
            m_moveTemp = 0;
            // The apex control point sits midway between the start and the landing point, offset
            // by forward1.
            m_ctrlPoint1 = (targetP1 + m_startPoint1) * 0.5f + forward1;

            m_ctrlPoint2 = (targetP1 + m_targetPoint2) * 0.5f + new Vector3(0, 1, 0);

            m_targetPoint1 = targetP1;

            m_moveSpeed1 = speed1;
            m_moveSpeed2 = speed2;
        }

        protected override void Update()
        {
            // The base Update still ages the projectile, ends it at lifeTime and runs its ray hit
            // test, but the base Fly does not move it; movement comes only from the stages below.
            base.Update();
            if (m_state == 1)
            {
                // Progress goes from 0 to 1 at m_moveSpeed1 per second, so the first stage lasts 1
                // / m_moveSpeed1 seconds, e.g. 0.5 seconds at speed 2.
                m_moveTemp += m_moveSpeed1 * Time.deltaTime;
                if (m_moveTemp >= 1)
                {
                    m_state = 2;
                    m_moveTemp = 1; //到达物体2的质心
                }

                var pos = Util.GetBezierPoint(m_moveTemp, m_startPoint1, m_ctrlPoint1, m_targetPoint1);
                transform.position = pos;
                if (m_state == 2)
                {
                    m_moveTemp = 0;
                }
            }
            else if (m_state == 2)
            {
                // If the target is gone, the stage ends at the point recorded in Init.
                var destination2 = m_targetPoint2;

                if (target != null && !target.IsDead && target.unit != null)
                {
                    destination2 = target.unit.transform.position;
                }

                m_moveTemp += m_moveSpeed2 * Time.deltaTime;
                if (m_moveTemp >= 1)
                {
                    m_moveTemp = 1;
                    m_state = 3;
                }

                var targetP2 = Vector3.Lerp(m_targetPoint1, destination2, m_moveTemp);
                transform.position = targetP2;
                if (m_state == 3)
                {
                    DespawnSelf();
                    if (target != null && !target.IsDead && weapon != null)
                    {
                        weapon.DamageTarget(target);
                    }
                }
            }
        }

        protected override void DespawnSelf()
        {
            // Returning to the pool is delayed by two seconds.
            Util.RunCoroutine(this, 2, () => { EzPool.TryDespawn(gameObject); });
        }
    }
}
