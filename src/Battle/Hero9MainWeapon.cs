/*
 * Adds a XinLingQiShi bonus to a projectile weapon: after normal hit handling, a hit on a live
 * unit rolls the buff's chance, and on success every opposing unit within the buff's radius of the
 * host is damaged.
 */
using UnityEngine;

namespace Battle
{
    public class Hero9MainWeapon : RangeWeapon
    {
        public override void OnBulletHit(Projectile projectile, RaycastHit hit, Quaternion rotate)
        {
            base.OnBulletHit(projectile, hit, rotate);
            var unit = hit.collider.gameObject.GetComponent<Unit>();
            if (unit == null || unit.UnitId.IsDead) return;
            var buff = host.GetComponent<BuffMgr>().GetBuff(BuffType.XinLingQiShi);
            float chance = 0f, dis = 0f;
            if (buff != null)
            {
                // Same layout as in Hero9CrystalWeapon: args[0] times 100 is a percent against a 0
                // to 99 roll, and args[1] is the radius.
                chance = ((float[])(buff.buffArgs.args))[0] * 100;
                dis = ((float[])(buff.buffArgs.args))[1];
            }
            if (chance > 0f && Random.Range(0, 100) < chance)
            {
                EzPool.TrySpawn("inspirehit1", unit.transform.position);
                var us2 = UnitMgr.Instance.FindUnits(host.OppositionTeam, targetTag, excludeTargetTag, targetRule, dis, host.transform.position, null);
                foreach (var u2 in us2)
                {
                    DamageTarget(u2);
                }
            }
        }
    }
}
