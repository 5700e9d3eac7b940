/*
 * Makes an instant area strike: StartFire places the impact effect one unit ahead of the host,
 * Fire damages every matching unit within range of this weapon once after fireActionTime, and the
 * cast stops after fireDuration.
 */
using Battle;
using UnityEngine;

namespace Battle
{
    public class Hero8AttackWeapon : Weapon
    {
        bool fired = false;

        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        public override void StartFire()
        {
            isFiring = true;
            lastStartFireTime = Time.time;
            fired = false;
            var tr = host.transform;
            EzPool.TrySpawn(impact, tr.position + tr.forward);
        }

        public override void StopFire()
        {
            isFiring = false;
        }

        public override void Fire()
        {
            if (!fired && Time.time - lastStartFireTime >= fireActionTime)
            {
                // The fired flag guards this block, so units are damaged once per StartFire.
                var targets = UnitMgr.Instance.FindUnits(targetTeam, targetTag, targetRule, weaponAttr.range, transform.position, null);
                foreach (var target in targets)
                {
                    DamageTarget(target);
                }
                TryPlayFireSound();
                fired = true;
            }
            if (fired && Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
            // lastFireTime is refreshed on every tick, not only on the hit.
            lastFireTime = Time.time;
        }
    }
}
