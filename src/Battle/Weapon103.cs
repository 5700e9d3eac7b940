/*
 * Range weapon that for commander units may swap its bullet for "tracerbullet1", a bullet with its
 * own blast radius and hit effect. SpawnBullet names each spawned object after the bullet chosen,
 * and OnBulletHit reads that name to tell the two kinds apart. A hit on a ForceField goes to the
 * field and skips the blast and the usual hit effect.
 */
using UnityEngine;

namespace Battle
{
    public class Weapon103 : RangeWeapon
    {
        public float bombRate;
        public float bombRange = 1;
        private const string specBulletName = "tracerbullet1";
        protected override void SpawnBullet(Transform outter, Quaternion rotate)
        {
            string bulletName = bullet;
            // Range(0, 100) yields 0 to 99, so bombRate 0.1 passes on 0 to 10, which is 11 of 100
            // values.
            if (attr.specCommander && Random.Range(0, 100) <= bombRate * 100)
            {
                bulletName = specBulletName;
            }
            // Copied into a local so the callback uses the target chosen at fire time rather than
            // reading the field when it runs.
            var weaponTarget = target;
            EzPool.TrySpawn(bulletName, outter.position, rotate, null, (GameObject bulletGo) =>
            {
                ((Projectile)bulletGo.RequireComponent(bulletType)).Init(this, weaponTarget);
                // OnBulletHit compares this name against specBulletName, so the name must be set
                // for every spawn.
                bulletGo.name = bulletName;
            }, true, PoolType.Effect);
        }

        public override void OnBulletHit(Projectile projectile, RaycastHit hit, Quaternion rotate)
        {
            var exploseRange = weaponAttr.exploseRange;
            string hitEffect = impact;
            string hitEffect1 = missImpact;
            if (projectile.gameObject.name == specBulletName)
            {
                // The special bullet uses bombRange and a fixed hit effect, and has no miss
                // effect.
                exploseRange = bombRange;
                hitEffect = "enemybullethit3";
                hitEffect1 = "";
            }
            
            var unit = hit.collider.gameObject.GetComponent<Unit>();
            bool hitForceField = false;
            if (unit != null)
            {
                var forcefield = unit.GetComponent<ForceField>();
                if (forcefield != null)
                {
                    forcefield.OnHit(hit.point, bigWeapon);
                    hitForceField = true;
                }
            }
            // The check reads weaponAttr.exploseRange, not the local value, so the special bullet
            // explodes with bombRange only when the weapon itself has a blast radius; otherwise it
            // falls through to direct damage.
            if (weaponAttr.exploseRange > 0 && !hitForceField)
            {
                Bomb(hit.point, exploseRange);
            }
            else if (unit != null && (unit.unitTag & targetTag) != 0)
            {
                DamageTarget(unit.UnitId);
            }

            if (!string.IsNullOrEmpty(hitEffect))
            {
                Quaternion r = rotateImpact ? rotate : Quaternion.identity;
                // The miss effect plays only when no unit was struck and a name is set. Otherwise
                // the main effect plays unless a force field took the hit.
                if (unit == null && !string.IsNullOrEmpty(hitEffect1))
                {
                    EzPool.TrySpawn(hitEffect1, hit.point, r);
                }else if (!hitForceField)
                {
                    EzPool.TrySpawn(hitEffect, hit.point, r);
                }
            }

            // Shake is optional and fires only when a CameraShakeTrigger sits on this object.
            var cameraShakeTrigger = GetComponent<CameraShakeTrigger>();
            if (cameraShakeTrigger != null)
            {
                cameraShakeTrigger.Stomp(hit.point);
            }

            TryPlayHitSound();
        }
    }
}
