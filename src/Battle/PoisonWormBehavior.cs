/*
 * Self-destructing enemy behaviour. Each frame, pause, black-hole pull, stun and the base
 * self-kill step take priority in that order. Otherwise it walks toward its target and stops
 * within dist beyond the agent's stopping distance. KillSelf deals damage equal to a share of max
 * health. When exploseRange is zero or less, only the current target is hit; otherwise every
 * non-boss unit found in range is hit. It then removes the host from its team list and plays the
 * death effect and sound.
 */
using UnityEngine;
using UnityEngine.AI;
namespace Battle
{
    //任意场景
    public class PoisonWormBehavior : KillSelfBehavior
    {
        public float dist = 3;
        /// <summary>
        /// Fraction of each victim's max health dealt by the blast.
        /// </summary>
        public float bombDamage = 1;

        protected override void OnEnable()
        {
            base.OnEnable();
        }

        public override void Update()
        {
            if (Pause())
                return; //暂停需要单独处理
            if (UpdateBlackHoleTraction())
                return; //黑洞牵引直接结束
            if (UpdateStun())
                return; //如果眩晕直接结束
            // A true result from the base self-kill step ends the frame here.
            if (UpdateKillSelf())
                return;
            UpdateEnemyMove();
        }

        public bool UpdateEnemyMove()
        {
            // For example, a stopping distance of 1 and a dist of 3 stop the agent within 4 of its
            // destination.
            bool rc = navMeshAgent.remainingDistance <= navMeshAgent.stoppingDistance + dist;
            bool le = buffMgr.blackholeSource != null;
            // The agent is also held still while a black hole source is set.
            navMeshAgent.isStopped = rc || le;

            // A squared speed above 0.1 means a speed above about 0.32.
            if (navMeshAgent.velocity.sqrMagnitude > 0.1)
                anim.TryPlay("run");
            else
                anim.TryPlay("stand");
            return true;
        }



        public override void KillSelf()
        {
            var pos = host.transform.position;
            if (exploseRange <= 0)
            {
                // Only the current target is hit, e.g. max 2000 with bombDamage 0.5 deals 1000.
                Battle.Health health = target.unit.GetComponent<Battle.Health>();
                if (health)
                {
                    float bombDamageValue = (float)health.maxHealth * bombDamage;
                    Battle.BattleAgent.Instance.DamageTarget(host.UnitId, target, bombDamageValue, false);
                    Battle.EzPool.TrySpawn("maerialbombhit31", pos);
                }
            }
            else
            {
                //技能自爆
                var enemies = Battle.UnitMgr.Instance.FindUnits(host.OppositionTeam, Battle.UnitTag.Boss | Battle.UnitTag.Land, Battle.TargetRule.None, exploseRange, host.transform.position);
                // Units tagged Boss are skipped, so bosses take no blast damage.
                foreach (var enemy in enemies)
                {
                    if (enemy.unit.unitTag.HasFlag(Battle.UnitTag.Boss))
                        continue;
                    Battle.Health health = enemy.unit.GetComponent<Battle.Health>();
                    if (health)
                    {
                        float bombDamageValue = (float)health.maxHealth * bombDamage;
                        Battle.BattleAgent.Instance.DamageTarget(host.UnitId, enemy, bombDamageValue, false);
                    }
                }
                Battle.EzPool.TrySpawn("maerialbombhit31", pos);
            }

            // Any team other than Enemy is removed from the friend list.
            if (host.unitTeam == UnitTeam.Enemy)
                Battle.UnitMgr.Instance.RemoveEnemy(host.gameObject);
            else
                Battle.UnitMgr.Instance.RemoveFriend(host.gameObject);
            Battle.EzPool.TrySpawn("monster_31die", pos);
            Battle.BattleAgent.Instance.TryPlaySound("fire_enemy_g_s_c_boom", pos);

        }
    }

}
