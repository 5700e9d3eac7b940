/*
 * Drives a suicide enemy that walks toward the world origin and explodes through the inherited
 * kill-self flow. With a positive exploseRange it damages every opposing land unit in that radius
 * and stuns those within frozenRange for frozenDuration; otherwise it damages only its current
 * target. After exploding it removes its host from UnitMgr's enemy or friend list and plays a boom
 * sound.
 */
using UnityEngine;
using Animancer;

namespace Battle
{
    public class EnemyKillSelf2Behavior : KillSelfBehavior
    {
        public float dist = 3f;

        public override void Update()
        {
            if (base.Pause()) return;
            if (UpdateBlackHoleTraction()) return;
            if (UpdateStun()) return;
            if (UpdateKillSelf()) return;
            UpdateEnemyMove();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Every time the unit is enabled, its destination is set back to the world origin.
            navMeshAgent.destination = Vector3.zero;
        }

        public bool UpdateEnemyMove()
        {
            // Movement halts within dist (3 by default) beyond the stopping distance, or while a
            // black hole holds the unit.
            bool arrived = navMeshAgent.remainingDistance <= navMeshAgent.stoppingDistance + dist;
            bool frozened = buffMgr.blackholeSource != null;
            navMeshAgent.isStopped = arrived || frozened;

            if (navMeshAgent.velocity.sqrMagnitude > 0.1f) {
                anim.TryPlay("run");//move
            }
            else {
                anim.TryPlay("stand");//idle
            }
            return true;
        }
        
        /// <summary>
        /// The stun radius is queried separately from the damage radius, so it can be larger or
        /// smaller than exploseRange.
        /// </summary>
        [Tooltip("凍結范围")]
        public float frozenRange = 3f;
        [Tooltip("凍結時間")]
        public float frozenDuration = 3f;


        public override void KillSelf()
        {
            Vector3 dst = host.transform.position;
            // A zero or negative exploseRange selects the single-target hit with its own effect.
            if (exploseRange <= 0) {
                BattleAgent.Instance.DamageTarget(host.UnitId, target, attr.Damage);
                EzPool.TrySpawn("commitsuicide1", dst);
            }
            else {
                var units = UnitMgr.Instance.FindUnits(host.OppositionTeam, UnitTag.Land, TargetRule.None, exploseRange, host.transform.position);
                foreach (var u in units) {
                    BattleAgent.Instance.DamageTarget(host.UnitId, u, attr.damage);
                }
                //frozen
                var frozenUnits = UnitMgr.Instance.FindUnits(host.OppositionTeam, UnitTag.Land, TargetRule.None, frozenRange, host.transform.position);
                // A unit inside both radii takes the damage and also gets the stun.
                foreach (var u in frozenUnits) {
                    BuffMgr buffMgr = u.unit.GetComponent<BuffMgr>();
                    buffMgr.AddBuff(new BuffArgs {
                        type = BuffType.Stun,
                        duration = frozenDuration
                    }, null, false);
                }
                EzPool.TrySpawn("maerialbombhit32", dst);
            }

            // The host leaves the list of the team it belongs to; the flag passed for enemies
            // differs from the one passed for friends.
            if (host.unitTeam == UnitTeam.Enemy) {
                //目標から削除
                UnitMgr.Instance.RemoveEnemy(host.gameObject, true);
            }
            else {
                //目標から削除
                UnitMgr.Instance.RemoveFriend(host.gameObject, false);
            }
            BattleAgent.Instance.TryPlaySound("fire_enemy_g_s_c_boom", dst);
        }
    }
}
