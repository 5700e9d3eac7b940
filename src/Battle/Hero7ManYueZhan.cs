/*
 * A melee area strike. Once fireActionTime has passed, the first Fire call damages every target
 * within exploseRange of the host with an impact on each. It then sends one Weapon129 bullet at
 * the first unit found, and fireDuration ends firing.
 */
using UnityEngine;

namespace Battle
{
    public class Hero7ManYueZhan : MeleeWeapon
    {
        private Weapon129 weapon129;
        protected override void Awake()
        {
            base.Awake();
            weapon129 = host.GetComponentInChildren<Weapon129>();
        }


        public override void Fire()
        {
            if (!fired && Time.time - lastStartFireTime >= fireActionTime)
            {
                fired = true;
                TryPlayFireSound();
                var units = UnitMgr.Instance.FindUnits(targetTeam, targetTag, targetRule, weaponAttr.exploseRange, host.transform.position);

                foreach (var unit in units)
                {
                    DamageTarget(unit);
                    if (!string.IsNullOrEmpty(impact))
                    {
                        EzPool.TrySpawn(impact, unit.unit.transform.position);
                    }
                }

                if (units.Count > 0)
                {
                    // Bullet damage is attr.damage times damageRate; for example, 100 and 1.5 give
                    // 150.
                    weapon129.TrySpawnBullet(units[0] , attr.damage * weaponAttr.damageRate);
                }
            }

            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }
    }
}
