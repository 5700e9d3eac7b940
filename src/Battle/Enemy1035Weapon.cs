/*
 * Extends a ranged weapon so that each bullet hit, after the base handling, spawns a pooled
 * "contort" effect and stuns the struck unit for frozenDuration seconds.
 */
using UnityEngine;

namespace Battle
{
    public class Enemy1035Weapon : RangeWeapon
    {
        public float frozenDuration = 3;

        public override void OnBulletHit(Projectile projectile, RaycastHit hit, Quaternion rotate)
        {
            base.OnBulletHit(projectile, hit, rotate);
            EzPool.TrySpawn("contort", hit.point, (o) =>
            {
                // Effect scale is range divided by 50, so a range of 100 gives a scale of 2.
                o.transform.localScale = Vector3.one * (weaponAttr.range / 50f);
            }, true);

            hit.collider.gameObject.GetComponent<Unit>().GetComponent<BuffMgr>().AddBuff(new BuffArgs {type = BuffType.Stun, duration = frozenDuration});
        }
    }
}
