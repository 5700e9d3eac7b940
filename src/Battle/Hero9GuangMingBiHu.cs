/*
 * Runs a team buff ability. The first cast waits firstFireCd and later casts use the base
 * cooldown. Once fireActionTime has passed, a cast gives GuangMingBiHu buffs to low-health units
 * on the host's team. OnEnable re-arms the first-cast delay.
 */
using UnityEngine;
using UnityEngine.Extension;

namespace Battle
{
    public class Hero9GuangMingBiHu : Weapon
    {
        public float firstFireCd = 5;
        bool first = true;
        bool fired = false;

        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            first = true;
        }

        public override void StartFire()
        {
            base.StartFire();
            fired = false;
        }

        /// <summary>
        /// Alert ranges are ignored; usability equals CanFire.
        /// </summary>
        public override bool CanUse(float alertRange1, float alertRange2)
        {
            return CanFire();
        }

        public override bool CanFire()
        {
            // Also blocked while the Spawner is in edit mode.
            return IsStateValid() && Spawner.Instance.IsNotEditMode();
        }

        public override bool IsStateValid()
        {
             if (first)
            {
                // Until the first Fire, readiness comes firstFireCd seconds after lastFireTime.
                return Time.time - lastFireTime >= firstFireCd;
            }
            return base.IsStateValid();
        }

        public override void Fire()
        {
            // Clearing first here switches later checks to base.IsStateValid.
            first = false;
            lastFireTime = Time.time;
            if (Time.time - lastStartFireTime >= fireActionTime && !fired)
            {
                fired = true;
                var weaponAttr = (GuangMingBiHuWeaponAttr)this.weaponAttr;
                // weaponAttr.count is the number of units requested from FindLowHealthUnit for the
                // host's team.
                var targets = UnitMgr.Instance.FindLowHealthUnit(host.unitTeam, weaponAttr.count, true, excludeTargetTag);
                foreach (var unit in targets)
                {
                    unit.unit.RequireComponent<BuffMgr>().AddBuff(new BuffArgs
                    {
                        type = BuffType.GuangMingBiHu,
                        duration = weaponAttr.duration,
                    }, null, false);
                }
                EzPool.TrySpawn("heartskill1", host.transform.position);
            }

            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }
    }
}
