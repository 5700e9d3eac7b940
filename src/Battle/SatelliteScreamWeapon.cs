/*
 * Temporarily shrinks the explosion range of every weapon carried by ground units on the opposing
 * side, then restores it after duration. Fire applies the shrink once per firing, guarded by
 * isFiring and lastStartFireTime, and schedules both the restores and the end of firing.
 * IsStateValid stays true while firing, so CanFire does not drop in between. The cooldown of
 * fireRate / attr.speed counts from lastFireTime, which is set only when firing ends.
 */
using UnityEngine;

namespace Battle {
    public class SatelliteScreamWeapon : Weapon
    {
        public float firstFireCd = 5;
        private bool first        = true;
        private SatelliteAircraftBehavior aircraftBehavior;

        public override bool Aim(Vector3 targetVector) {
            return true;
        }

        protected override void OnEnable() {
            base.OnEnable();
            aircraftBehavior = host.GetComponent<SatelliteAircraftBehavior>();
            first = true;
        }

        public override bool CanFire() {
            return IsStateValid() && Spawner.Instance.IsNotEditMode();
        }

        public override bool IsStateValid()
        {
            if (isFiring)
            {
                return true;
            }
            if (first)
            {
                return Time.time - lastFireTime >= firstFireCd;     
            }
            // For example, fireRate 8 with speed 2 gives a 4-second wait after the previous scream
            // finished.
            return Time.time - lastFireTime >= weaponAttr.fireRate / attr.speed;
        }

        public override void Fire()
        {
            first = false;
            //获取所有敌人
            var satelliteScreamWeaponAttr = (SatelliteScreamWeaponAttr) weaponAttr;
            // A new scream needs duration to have passed since the last one started, so the
            // earlier shrinks have been restored.
            if (Time.time - lastStartFireTime >= satelliteScreamWeaponAttr.duration && !isFiring)
            {
                lastStartFireTime = Time.time;
                aircraftBehavior.isAnotherMove = true;
                isFiring = true;
                var enemies = UnitMgr.Instance.enemies;
                if (Spawner.Instance.IsPvp && targetTeam == UnitTeam.Friend)
                {
                    enemies = UnitMgr.Instance.friends;
                }
                foreach (var enemy in enemies)
                {
                    if (enemy == null || enemy.UnitId.IsDead || Util.HasTag(enemy.unitTag, UnitTag.Air))
                    {
                        continue;
                    }
                    //缩小所有敌人武器的爆炸范围
                    for (int i = 0; i < enemy.weapons.Length; i++)
                    {
                        var enemyweapon = enemy.weapons[i];
                        var enemyweaponAttr = enemyweapon.GetComponent<WeaponAttr>();
                        // With rangeRate 0.3, a range of 10 drops to 7, and 3 is added back after
                        // duration.
                        float exploseRange = enemyweaponAttr.exploseRange;
                        float removedRange = satelliteScreamWeaponAttr.rangeRate * exploseRange;
                        enemyweaponAttr.exploseRange = (1 - satelliteScreamWeaponAttr.rangeRate) * exploseRange;//直接修改范围
                        // Each weapon gets back the amount this shrink removed, so overlapping
                        // shrinks undo each other in any order.
                        Util.RunCoroutine(this, satelliteScreamWeaponAttr.duration, () =>
                        {
                            enemyweaponAttr.exploseRange += removedRange;
                        });
                    }
                }
                // Firing ends after fireDuration, which is independent of how long the shrink
                // lasts.
                Util.RunCoroutine(this, fireDuration, () =>
                {
                    aircraftBehavior.isAnotherMove = false;
                    StopFire();
                    lastFireTime = Time.time;
                });
            }
        }


    }
}
