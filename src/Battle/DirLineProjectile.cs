/*
 * A pooled line projectile that flies for the hero's skill1Args[0] seconds and damages units found
 * within the weapon radius. Each frame it passes its running list of already-hit units to
 * FindUnits.
 */
using System.Collections.Generic;

namespace Battle
{
    public class DirLineProjectile : LineProjectile
    {
        float raduis;
        List<UnitId> targets = new List<UnitId>();
        public override void Init(RangeWeapon weapon, UnitId target)
        {
            base.Init(weapon, target);
            // The cast needs the weapon to be a Hero3DirWeapon; any other weapon type throws
            // InvalidCastException here.
            raduis = ((Hero3DirWeapon)weapon).raduis;
            var hAttr = weapon.host.GetComponent<HeroAttr>();
            lifeTime = hAttr.skill1Args[0];
            // Instances are reused through EzPool, so hits from an earlier flight must be cleared.
            targets.Clear();
        }

        protected override void Update()
        {
            timer += UnityEngine.Time.deltaTime;

            if (timer >= lifeTime)
            {
                // The projectile goes back to the pool on expiry and skips flying and damage for
                // that frame.
                EzPool.TryDespawn(gameObject);
                return;
            }

            Fly();

            var units=UnitMgr.Instance.FindUnits(weapon.targetTeam, weapon.targetTag, weapon.targetRule, raduis, transform.position,targets);
            targets.AddRange(units);
            foreach (var unit in units)
            {
                weapon.DamageTarget(unit);
            }
        }
    }
}
