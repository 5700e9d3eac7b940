/*
 * Grenade weapon with parabolic shells. On a hit, a force field takes the hit and suppresses the
 * explosion and impact effect; otherwise the shell either explodes over an area or hits the struck
 * unit directly. Each hit also shakes the camera when a shake trigger is present and plays a
 * sound. In commander mode it also drops a poison object on the ground below the hit point. A
 * friendly main tower with catapultCount above zero re-launches a shell from the hit point, and
 * catapultNum counts these re-launches. Bursts and AddAttackTarget trade ammo against fire rate.
 */
using UnityEngine;

namespace Battle
{
    // 双发榴弹
    public class Weapon121 : ParabolaWeapon
    {
        public float poisonDamageRate;

        // 助战器数量，计数
        public int catapultNum;
        
        /// <summary>
        /// In commander mode the bullet and impact names are replaced by fixed pool names.
        /// </summary>
        protected override string Impact => attr.specCommander ? "towershellhit5" : impact;
        protected override string Bullet => attr.specCommander ? "towershell5" : bullet;

        public override void OnBulletHit(Projectile projectile, RaycastHit hit, Quaternion rotate)
        {
            var exploseRange = weaponAttr.exploseRange;
            var unit = hit.collider.gameObject.GetComponent<Unit>();
            var hasShield = false;
            if (unit != null)
            {
                var forceField = unit.GetComponent<ForceField>();
                if (forceField != null)
                {
                    forceField.OnHit(hit.point, bigWeapon);
                    hasShield = true;
                }
            }
            
            // A shielded hit skips the explosion but still falls into the direct-hit branch, so a
            // shielded unit whose tag matches takes HitUnit.
            if ((exploseRange > 0 || bombRangeRGFB > 0) && !hasShield)
            {
                Bomb(hit.point, exploseRange + bombRangeRGFB);
            }
            else
            {
                if (unit != null && (unit.unitTag & targetTag) != 0)
                {
                    HitUnit(unit);
                }
            }

            if (!hasShield)
            {
                SpawnImpact(hit.point, rotate, unit == null);
            }

            var cameraShakeTrigger = gameObject.GetComponent<CameraShakeTrigger>();
            if (cameraShakeTrigger != null)
            {
                // 目前设计的震动效果持续0.1s，因此在它的持续时间内镜头一定不会切换视野。
                cameraShakeTrigger.Stomp(hit.point);
            }

            TryPlayHitSound();
            
            // 毒符拉起（新阳毒）
            if (attr.specCommander)
            {            
                var poisonPos = hit.point;
                // Casts from 10 units above the hit point straight down, up to 1000 units, on the
                // Ground layer. If nothing is found, the poison stays at the hit point.
                if (Physics.Raycast(new Ray(hit.point + Vector3.up * 10, Vector3.down), out var groundHit, 1000, LayerMask.GetMask("Ground")))
                {
                    poisonPos = groundHit.point;
                }
                EzPool.TrySpawn("turretpoison1", poisonPos, poisonGo =>
                {
                    
                    // The poison is registered on the host's side with UnitMgr.
                    if (host.unitTeam == UnitTeam.Enemy)
                    {
                        UnitMgr.Instance.AddEnemy(poisonGo);
                    }
                    else
                    {
                        UnitMgr.Instance.AddFriend(poisonGo);                   
                    }

                    var poison = poisonGo.GetComponent<Poison>();
                    // Poison damage is attr.damage × poisonDamageRate.
                    poison.Init(host.UnitId, attr.damage * poisonDamageRate, 3);
                    
                },true);
            }

            
            if (catapultCount > 0 && host.unitTeam == UnitTeam.Friend && attr.unitType == UnitType.TowerMain)
            {
                //作用数量完成，退出
                if (catapultNum >= catapultCount)
                {
                    catapultNum = 0;
                    return;
                }
                    
                if (!string.IsNullOrEmpty(bullet))
                {
                    // The farthest enemy within weapon range is searched around the host, not
                    // around the hit point.
                    var enemy = UnitMgr.Instance.FindUnit(targetTeam, targetTag, excludeTargetTag, TargetRule.Farthest,
                        weaponAttr.range, host.transform.position);
                    if (enemy == null || enemy.IsDead)
                    {
                        catapultNum = 0;
                        return;
                    }

                    var to = enemy.unit.GetPosition(GetSeed());
                    // Only the direction of the launch velocity is used, to orient the new shell.
                    var velocity = GetLaunchVelocity(hit.point, to);
                    var direction = velocity.normalized;
                    
                    SpawnBullet( hit.point, Quaternion.LookRotation(direction), enemy);
                    
                    
                    catapultNum++;
                }
            }
        }

        public void Bursts()
        {
            // Example: maxAmmo 4 and burstsBulletCount 2 give maxAmmo 6, a full magazine, and
            // fireRate divided by 3.
            if (burstsBulletCount != 0)
            {
                // 直接改为Ammo运算
                weaponAttr.maxAmmo += burstsBulletCount;
                weaponAttr.ammo = weaponAttr.maxAmmo;
                weaponAttr.fireRate /= burstsBulletCount + 1;
            }
        }

        public void AddAttackTarget()
        {
            if (addattackTargetCount != 0)
            {
                // Example: maxAmmo 4 and one extra target give maxAmmo 8, and fireRate is then
                // divided by the new maxAmmo, 8.
                weaponAttr.maxAmmo *= addattackTargetCount + 1;
                weaponAttr.ammo = weaponAttr.maxAmmo;
                weaponAttr.fireRate = weaponAttr.fireRate / weaponAttr.maxAmmo;
            }
        }
    }
}
