/*
 * Gives nearby units from the enemy list a short control immunity each frame and moves the host
 * along its path. After the pause, black-hole and stun checks, UpdateUnitImmnue scans
 * UnitMgr.Instance.enemies. UpdateEnemyMove then stops the agent near its destination or inside a
 * black hole.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
    /// <summary>
    /// 军营添加捡小补翅丫 解除周边小怪的状态
    /// </summary>
    public class UnitImmuneBehavior : BaseBehavior
    {
        /// <summary>
        /// 解除控制的距离范围
        /// </summary>
        public float dist = 10f;
        /// <summary>
        /// 范围半径
        /// </summary>
        public float range = 5f;

        /// <summary>
        /// 计时器
        /// </summary>
        private float time;

        /// <summary>
        /// 继承类预处理函数
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            time = Time.time;
        }

        /// <summary>
        /// Update
        /// </summary>
        private void Update()
        {
            if (Pause())
            {
                return;
            }

            if (UpdateBlackHoleTraction())
            {
                return;
            }

            if (UpdateStun())
            {
                return;
            }

            UpdateUnitImmnue();
            UpdateEnemyMove();
        }

        /// <summary>
        /// 解除周边控制buff附加类逻辑
        /// </summary>
        public bool UpdateUnitImmnue()
        {
            foreach (Unit enemy in UnitMgr.Instance.enemies)
            {
                if (enemy == null || enemy.UnitId.IsDead)
                {
                    continue;
                }

                // This distance uses x and z on the ground plane,
                // like the x-z distance in UnitHealBehavior.
                float distance = Vector2.Distance(new Vector2(enemy.transform.position.x, enemy.transform.position.z), new Vector2(transform.position.x, transform.position.z));
                // This local buffMgr belongs to the scanned enemy and hides the behavior's own
                // buffMgr, which UpdateEnemyMove uses.
                BuffMgr buffMgr = enemy.GetComponent<BuffMgr>();
                // An enemy within range (5 by default) that lacks the buff gets ImmuneControl for
                // 2 seconds; one that already has it is skipped, so the buff is not refreshed
                // until it ends.
                if (distance <= range && !buffMgr.HasBuff(BuffType.ImmuneControl))
                {
                    // 范围内有敌军单位 加免控buff 持续时间2
                    buffMgr.AddBuff(new BuffArgs
                    {
                        type = BuffType.ImmuneControl,
                        duration = 2,
                    });
                }
            }

            return true;
        }

        /// <summary>
        /// 移动与动画更新
        /// </summary>
        public bool UpdateEnemyMove()
        {
            // 构造真正的暂停条件
            bool isReachDestination = navMeshAgent.remainingDistance <= navMeshAgent.stoppingDistance + dist;
            bool isInBlackholeArea = buffMgr.blackholeSource != null;
            // dist widens the stopping margin: with stoppingDistance 1 and dist 10, the agent
            // stops once 11 or less remains.
            navMeshAgent.isStopped = isReachDestination || isInBlackholeArea;
            // A squared speed above 0.1, about 0.32 units per second, plays run; anything slower
            // plays stand.
            if (navMeshAgent.velocity.sqrMagnitude > 0.1)
            {
                anim.TryPlay(Anim.run);
            }
            else
            {
                anim.TryPlay(Anim.stand);
            }

            return true;
        }
    }
}
