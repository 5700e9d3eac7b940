/*
 * A ranged weapon that fires DirLineProjectile along the horizontal line to the target and deals a
 * flat skill1Args[1] per hit.
 */
using System;
using UnityEngine;

namespace Battle
{
    // 3号直线子弹伤害
    public class Hero3DirWeapon : RangeWeapon
    {
        public float raduis = 1;

        protected override Type DefaultBulletType => typeof(DirLineProjectile);

        protected override Vector3 GetLaunchVelocity(Vector3 startPosition, Vector3 targetPosition)
        {
            // The vertical part is dropped: start (0,1,0) and target (3,5,4) give (3,0,4).
            return new Vector3(targetPosition.x - startPosition.x, 0, targetPosition.z - startPosition.z);
        }

        public override void DamageTarget(UnitId unit)
        {
            HeroAttr heroAttr = host.GetComponent<HeroAttr>();
            BattleAgent.Instance.DamageTarget(host.UnitId, unit, heroAttr.skill1Args[1]);
        }
    }
}
