/*
 * Flies straight, but while its target is alive it turns its facing toward the target and re-aims
 * the velocity along it each frame; once the target is gone it keeps its last velocity.
 */
using UnityEngine;

namespace Battle
{
    public class LineSatelliteTrackProjectile : Projectile
    {
        private float turnSpeed = 10f;

        public override void Init(RangeWeapon weapon, UnitId target)
        {
            base.Init(weapon, target);
            velocity = weapon.weaponAttr.bulletSpeed * transform.forward;
        }

        protected override void Fly()
        {
            if (target != null && !target.IsDead)
            {
                var lookRotation = Quaternion.LookRotation((target.unit.transform.position - transform.position)
                    .normalized);
                // The lerp factor is turnSpeed times the frame time, so about 0.17 of the
                // remaining turn is made per frame at 60 frames per second.
                transform.rotation =
                    Quaternion.Lerp(transform.rotation, lookRotation, turnSpeed * Time.deltaTime);
                velocity = weapon.weaponAttr.bulletSpeed * transform.forward;
            }

            transform.Translate(velocity * Time.deltaTime, Space.World);
        }
    }
}
