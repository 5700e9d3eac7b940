/*
 * A line projectile that falls straight down at the weapon's bullet speed and turns its nose
 * toward the ground as it falls.
 */
using UnityEngine;

namespace Battle
{
    public class BombLineProjectile : LineProjectile
    {
        public override void Init(RangeWeapon weapon, UnitId target)
        {
            base.Init(weapon, target);
            velocity = weapon.weaponAttr.bulletSpeed * Vector3.down;
        }

        protected override void Fly()
        {
            transform.Translate(velocity * Time.deltaTime, Space.World);
            // The turn is capped at 80 degrees per second, so a projectile launched sideways needs
            // more than a second to face down fully.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(Vector3.down), 80f * Time.deltaTime);
        }

        
    }
}
