using UnityEngine;

namespace Battle
{
    public partial class DiggerBehavior
    {
        /// <summary>
        /// Above ground it fires its weapon while a target is in range, and digs in ("digdown")
        /// when none is. Underground it travels to the point SetDestination chose and surfaces
        /// ("digup") on arrival. The clips' OnDigDownEnd / OnDigUpEnd events finish each dig.
        /// </summary>
        public bool UpdateDigger()
        {
            if (isDigging)
            {
                return true;
            }

            if (isUnderground)
            {
                if (navMeshAgent.remainingDistance <= navMeshAgent.stoppingDistance)
                {
                    //钻出泥土
                    isDigging = true;
                    navMeshAgent.isStopped = true;
                    anim.TryPlay("digup");
                }
                return true;
            }

            if (weapon.isFiring)
            {
                weapon.Fire();
                return true;
            }

            if (weapon.CanFire())
            {
                navMeshAgent.isStopped = true;
                if (weapon.Aim())
                {
                    weapon.StartFire();
                }
                return true;
            }

            if (!weapon.CheckTarget())
            {
                //钻入土中
                isDigging = true;
                navMeshAgent.isStopped = true;
                anim.TryPlay("digdown");
            }
            return true;
        }
    }
}
