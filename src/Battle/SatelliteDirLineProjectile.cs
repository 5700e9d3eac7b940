/*
 * Moves in a straight line like LineProjectile. Each frame it damages the units UnitMgr finds
 * within raduis of its position, passing in and growing a list of units already damaged. It makes
 * no raycast hits and goes back to the pool when the lifetime from the SatelliteZhandangWeapon
 * runs out.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class SatelliteDirLineProjectile : LineProjectile
    {
        private float raduis;

        private List<UnitId> targets = new List<UnitId>();

        public override void Init(RangeWeapon weapon, UnitId target)
        {
            base.Init(weapon, target);
            // The weapon must be a SatelliteZhandangWeapon, or the cast throws.
            var w = (SatelliteZhandangWeapon)weapon;
            raduis = w.raduis;
            lifeTime = w.lifeTime;
            targets.Clear();
        }

        protected override void Update()
        {
            timer += Time.deltaTime;
            if (timer >= lifeTime)
            {
                EzPool.TryDespawn(gameObject);
                return;
            }

            Fly();

            var units = UnitMgr.Instance.FindUnits(weapon.targetTeam, weapon.targetTag, weapon.targetRule, raduis,
                transform.position, targets);
            targets.AddRange(units);
            foreach (var unit in units)
            {
                weapon.DamageTarget(unit);
            }
        }
    }
}
