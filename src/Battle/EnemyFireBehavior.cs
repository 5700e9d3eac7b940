/*
 * Controls a ranged enemy: it holds one weapon at a time, stops the nav agent while that weapon
 * aims and fires, and otherwise walks toward its nav destination with run or stand animations.
 * While no weapon is held, it searches for one at most once every checkDt seconds, and it keeps
 * the held weapon until CanFire fails. In Update, the chain of early returns gives stun,
 * black-hole pull and firing priority over moving. Subclasses override Update and reuse both
 * steps.
 */
using System;
using UnityEngine;
using Animancer;

namespace Battle
{
    public class EnemyFireBehavior : BaseBehavior
    {
        public float dist = 10f;
        public float checkDt = 1f;
        private Weapon curWeapon = null;
        private float nextCheckTime = 0;

        private void OnEnable() {
            curWeapon = null;
        }

        public virtual void Update()
        {
            if (base.Pause()) return;
            if (isPause) return;
            if (UpdateBlackHoleTraction()) return;
            if (UpdateStun()) return;
            if (UpdateEnemyFire()) return;
            UpdateEnemyMove();
        }
        public bool UpdateEnemyMove()
        {
            // The unit stops once the remaining path is within dist beyond the agent's stopping
            // distance. For example, with stoppingDistance 1 and dist 10, it halts at 11 units or
            // less.
            bool arrived = navMeshAgent.remainingDistance <= navMeshAgent.stoppingDistance + dist;
            bool frozened = buffMgr.blackholeSource != null;
            navMeshAgent.isStopped = arrived || frozened;
            // A squared speed of 0.1 is a speed of about 0.32 units per second.
            if (navMeshAgent.velocity.sqrMagnitude > 0.1f) {
                anim.TryPlay("run");//move
            }
            else {
                anim.TryPlay("stand");//idle
            }
            return true;
        }
        public bool UpdateEnemyFire()
        {
            if (curWeapon == null && Time.time > nextCheckTime) {
                nextCheckTime = Time.time + checkDt;
                // The search starts at a random index and wraps with modulo, so it tries each
                // weapon once and spreads choices between weapons. With no weapons, the loop does
                // not run.
                int start = UnityEngine.Random.Range(0, host.weapons.Length);
                for (int i = 0; i < host.weapons.Length; i++) {
                    int index = (start + i) % host.weapons.Length;
                    Weapon wp = host.weapons[index];
                    if (wp.CanFire()) {
                        curWeapon = wp;
                        // Clearing isFiring makes the newly chosen weapon go through Aim and
                        // StartFire before Fire is called.
                        curWeapon.isFiring = false;
                        break;
                    }
                }
            }

            if (curWeapon == null) {
                return false;
            }
            if (navMeshAgent != null) {
                navMeshAgent.isStopped = true;
            }

            // Once firing has started, Fire is called every frame until the weapon ends its burst
            // or can no longer fire.
            if (curWeapon.isFiring) {
                curWeapon.Fire();
                return true;
            }
            if (!curWeapon.CanFire()) {   //magzine empty
                curWeapon = null;
                return true;
            }

            if (curWeapon.Aim()) {
                curWeapon.StartFire();
            }
            return true;
        }
    }
}
