/*
 * Fires missiles whose hits go through the base handler. Hits by small missiles use this weapon's
 * own damageRate and impact. In commander mode, each ordinary missile hit spawns one homing small
 * missile at the hit point.
 */
using UnityEngine;
using Battle;
using Object = UnityEngine.Object;

namespace Battle
{
    public class Weapon104 : RangeWeapon
    {
        public float damageRate;
        public float missileRange;
        
        public override void OnBulletHit(Projectile projectile, RaycastHit hit, Quaternion rotate)
        {
            // The shared rate and impact are swapped only for the small-missile hit and put back
            // right after the base call, so later ordinary hits keep the original values.
            float damageRateOld = weaponAttr.damageRate;
            string impactOld = this.Impact;
            // Pooled small missiles are told apart by their name prefix, and they never spawn
            // further missiles.
            bool isLittle = projectile.gameObject.name.StartsWith("smallmissile1");
            if (isLittle)
            {
                weaponAttr.damageRate = this.damageRate;
                this.impact = "towershellhit3";
            }
            base.OnBulletHit(projectile, hit, rotate);
            if (isLittle)
            {
                weaponAttr.damageRate = damageRateOld;
                this.impact = impactOld;
            }
            if (attr.specCommander && !isLittle)
            {
                EzPool.TrySpawn("smallmissile1", hit.point, rotate, null, (bulletGo) =>
                {
                    var bullet = bulletGo.RequireComponent<HomingProjectile>();
                    // 如果找不到目标，则原目标当做目标
                    var uId = UnitMgr.Instance.FindUnit(this.targetTeam, this.targetTag, this.excludeTargetTag, this.targetRule,
                        this.missileRange, hit.point, null);
                    if (uId == null)
                    {
                        uId = this.target;
                    }
                    var bulletSpeed = weaponAttr.bulletSpeed;
                    // Speed is forced to 12 only around the Init call and then restored, so the
                    // weapon's other projectiles keep their configured speed.
                    weaponAttr.bulletSpeed = 12;
                    bullet.Init(this, uId);
                    weaponAttr.bulletSpeed = bulletSpeed;
                });
            }
        }
    }
}
