/*
 * Resets skill cooldowns for one team (Friend when targetTeam is Friend, otherwise Enemy) once per
 * firing, then stops itself after fireDuration.
 */
using UnityEngine;

namespace Battle {
    /// <summary>
    /// 重置我方技能CD
    /// </summary>
    public class SatelliteResetSkillCdWeapon : Weapon
    {
        public float firstFireCd                = 5;
        private bool first                      = true;
        public override bool Aim(Vector3 targetVector) {
            return true;
        }

        public override bool CanFire()
        {
            return IsStateValid() && Spawner.Instance.IsNotEditMode();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            first = true;
        }

        public override bool IsStateValid()
        {
            // Staying valid while firing keeps CanFire true until the scheduled StopFire.
            if (isFiring)
            {
                return true;
            }
            if (first)
            {
                return Time.time - lastFireTime >= firstFireCd;     
            }
            return base.IsStateValid();
        }

        public override void Fire()
        {
            first = false;
            // The isFiring guard limits each firing to one dispatch of resetSkillCdCount.
            if (Time.time - lastStartFireTime >= fireActionTime && !isFiring)
            {
                // The cooldown counts from the dispatch, not from the scheduled stop.
                lastFireTime = Time.time;
                isFiring = true;
                var skillCdResetWeaponAttr = (SatelliteResetSkillCdWeaponAttr) weaponAttr;
                
                BattleAgent.Instance.DispatchSkillCdReset(targetTeam == UnitTeam.Friend? UnitTeam.Friend : UnitTeam.Enemy, skillCdResetWeaponAttr.resetSkillCdCount);
                
                Util.RunCoroutine(this, fireDuration, () =>
                {
                    StopFire();
                });
            }

        }


    }
}
