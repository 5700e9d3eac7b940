/*
 * Common base for unit behaviours. Awake caches the buff manager, unit, nav agent, animator and
 * Attr that subclasses use, and the Update helpers report global pause, stun and black hole pull.
 * UpdateBlackHoleTraction drags the unit toward the black hole's source and deals that source's
 * damage through BattleAgent.DamageTarget at the source's fire rate.
 */
using Animancer;
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
    public class BaseBehavior : UnitBehavior
    {
        private float? blackholeGravity;
        protected BuffMgr buffMgr;
        protected Unit host;
        protected NavMeshAgent navMeshAgent;
        protected NamedAnimancerComponent anim;
        protected Attr attr;

        public virtual void Awake()
        {
            buffMgr = gameObject.RequireComponent<BuffMgr>();
            host = GetComponent<Unit>();
            navMeshAgent = GetComponent<NavMeshAgent>();
            anim = GetComponentInChildren<NamedAnimancerComponent>();
            attr = GetComponent<Attr>();
        }

        /// <summary>
        /// Reads BattleAgent.PauseBehaviour; subclasses may override it.
        /// </summary>
        public virtual bool Pause()
        {
            return BattleAgent.Instance.PauseBehaviour;
        }

        public bool UpdateStun()
        {
            // True while any stun remains on the buff manager; callers skip the rest of their
            // Update.
            return buffMgr.stun > 0;
        }

        private float blackholeTime;

        public bool UpdateBlackHoleTraction()
        {
            var blackholeSource = buffMgr.blackholeSource;
            if (blackholeSource == null)
            {
                blackholeGravity = null;
                return false;
            }

            // Gravity is read from the Blackhole buff once and cached; clearing it when the source
            // is gone makes the next black hole read its own value.
            if (blackholeGravity == null)
            {
                var blackholeBuff = buffMgr.GetBuff(BuffType.Blackhole);
                blackholeGravity = blackholeBuff.buffArgs.value;
            }

            if (navMeshAgent != null)
            {
                // The agent is stopped and shifted with Move at gravity / weight units per second,
                // e.g. gravity 400 on a unit of weight 80 moves 5 units per second.
                navMeshAgent.isStopped = true;
                var weight = attr.weight != 0 ? attr.weight : 80; //默认80
                navMeshAgent.Move((blackholeSource.unit.transform.position - transform.position).normalized *
                                  (blackholeGravity.Value / weight * Time.deltaTime));
            }

            blackholeTime += Time.deltaTime;
            var fireRate = blackholeSource.unit.GetComponent<BlackholeAttr>().fireRate;
            // blackholeTime counts up across frames and resets after each tick, so a source with
            // fireRate 1 hits about once per second.
            if (blackholeTime > fireRate)
            {
                var damage = blackholeSource.unit.GetComponent<Attr>().damage;
                BattleAgent.Instance.DamageTarget(blackholeSource, host.UnitId, damage);
                blackholeTime = 0;
            }

            // True once the host is dead, e.g. after the tick above killed it.
            return host.UnitId.IsDead;
        }
    }
}
