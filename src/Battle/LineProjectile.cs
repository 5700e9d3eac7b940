/*
 * Moves a projectile in a straight line at the weapon's bullet speed, along the direction it faced
 * when Init ran.
 */
using UnityEngine;

namespace Battle
{
    public class LineProjectile : Projectile
    {
        public override void Init(RangeWeapon weapon, UnitId target)
        {
            base.Init(weapon, target);
            velocity = weapon.weaponAttr.bulletSpeed * transform.forward;
        }

        protected override void Fly()
        {
            transform.Translate(velocity * Time.deltaTime, Space.World);
        }
    }
}
