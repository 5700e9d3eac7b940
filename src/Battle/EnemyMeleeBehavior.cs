/*
 * Controls a melee enemy: it picks a usable weapon from a random start, stops the nav agent while
 * that weapon aims and fires, and walks otherwise. Unlike the ranged variant, it searches for a
 * weapon on every frame with no cooldown. It also remembers the last weapon target, so that it
 * stays in place while that target is a living tower even when no weapon is ready.
 */
using System;
using UnityEngine;
using Animancer;

namespace Battle
{
    public class EnemyMeleeBehavior : BaseBehavior
    {
        public float dist = 2f;
        private Weapon curWeapon = null;
        UnitId target = null;
        private void OnEnable() {
            curWeapon = null;
        }

        private void Update()
        {
            if (base.Pause()) return;
            if (isPause) return;
            if (UpdateBlackHoleTraction()) return;
            if (UpdateStun()) return;
            if (UpdateEnemyMeleeFire()) return;
            UpdateEnemyMove();
        }

        public bool UpdateEnemyMeleeFire()
        {
            if(curWeapon == null) {
                int start = UnityEngine.Random.Range(0, host.weapons.Length);
                for (int i = 0; i < host.weapons.Length; i++) {
                    int index = (start + i) % host.weapons.Length;
                    Weapon wp = host.weapons[index];
                    if (wp.CanFire()) {
                        curWeapon = wp;
                        curWeapon.isFiring = false;
                        break;
                    }
                }
            }

            if (curWeapon == null) {
                // Returning true skips UpdateEnemyMove, so the agent stays stopped beside the
                // tower between attacks instead of walking on.
                if(target != null && !target.IsDead && Util.HasTag(target.unit.unitTag, UnitTag.Tower)) {
                    return true;
                }
                return false;
            }
            if (navMeshAgent != null) {
                navMeshAgent.isStopped = true;
            }
            // The target is refreshed on every frame a weapon is held, so it reflects the most
            // recent attack.
            target = curWeapon.target;
            if (curWeapon.isFiring) {
                curWeapon.Fire();
                return true;
            }
            // Dropping the weapon lets the next frame search again, or fall back to the tower
            // hold.
            if (!curWeapon.CanFire()) {   //magzine empty
                curWeapon = null;
                return true;
            }

            if (!curWeapon.isFiring && curWeapon.Aim()) {
                curWeapon.StartFire();
            }
            return true;
        }
           
        public bool UpdateEnemyMove()
        {
            // With the default dist of 2, the unit stops 2 units short of its stopping distance.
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
