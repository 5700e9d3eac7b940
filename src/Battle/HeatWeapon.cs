/*
 * A multi-target ranged weapon whose aim always succeeds. Damage starts from damageRate and, for
 * special artifacts, is raised against air units.
 */
using UnityEngine;

namespace Battle
{
    public class HeatWeapon : MultiTargetRangeWeapon
    {
        public float SpeedPercent;
        public float DamagePercent;

        public override bool Aim()
        {
            return true;
        }

        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        public override void DamageTarget(UnitId unit)
        {
            var damage = weaponAttr.damageRate;
            if(attr.specArtifact)
            {
                if ((unit.unit.unitTag & UnitTag.Air) == UnitTag.Air)
                {
                    // For example, DamagePercent 0.5 turns a damageRate of 10 into 15 against an
                    // air unit.
                    damage *= (1 + DamagePercent);
                }
            }
            BattleAgent.Instance.DamageTarget(host.UnitId, unit, damage);
        }

        public override void Fire()
        {
            // The effect spawns only when more than 3 seconds have passed since the last shot.
            if (Time.time - lastFireTime > 3)
            {
                EzPool.TrySpawn("hero4skill1", transform.position);
            }

            // Targets are hit only once fireRate seconds have passed since the last shot, and
            // firing stops once fireDuration has run from the start.
            if (Time.time - lastFireTime >= weaponAttr.fireRate)
            {
                FireTargets();
            }

            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }
    }
}
