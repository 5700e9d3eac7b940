/*
 * Drives a suicide enemy: after the pause, black-hole and stun checks, the inherited
 * UpdateKillSelf runs first. Only when it returns false does the unit walk toward the world
 * origin, which is set as its destination on every enable.
 */
using UnityEngine;
using Animancer;

namespace Battle
{
    public class EnemyKillSelfBehavior : KillSelfBehavior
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
            navMeshAgent.destination = Vector3.zero;
        }

        public bool UpdateEnemyMove()
        {
            // Movement stops within dist (3 by default) beyond the stopping distance, or while a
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
    }
}
