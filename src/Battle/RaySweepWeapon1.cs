/*
 * Sweeps along a sideways line through the target, and deals skill1Args[0] from the host's
 * HeroAttr as each hit's damage.
 */
using UnityEngine;

namespace Battle
{
    public class RaySweepWeapon1 : RaySweepWeapon
    {
        public override void StartSweep()
        {
            var tgPos = target.unit.transform.position;
            // The line runs perpendicular to the target's position measured from the world origin;
            // ammo sets its width, so 6 ammo spans 3 units on each side.
            var v = Vector3.Cross(tgPos, Vector3.up);
            var deviation = weaponAttr.ammo / 2;
            var pos1 = tgPos + v.normalized * deviation;
            var pos2 = tgPos - v.normalized * deviation;
            dir = (pos2 - pos1).normalized;
            targetPos = pos1;
            targets.Clear();
            // After serving as the width, ammo is overwritten; maxAmmo 10 with sweepSpeed 2 gives
            // 5.
            weaponAttr.ammo = weaponAttr.maxAmmo / sweepSpeed;
        }

        public override void DamageTarget(UnitId unit)
        {
            var heroAttr = host.GetComponent<HeroAttr>();
            BattleAgent.Instance.DamageTarget(host.UnitId, unit, heroAttr.skill1Args[0]);
        }
    }
}
