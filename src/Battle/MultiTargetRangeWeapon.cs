/*
 * A multi-shot ranged weapon. Each volley fires up to bulletCount projectiles, cycling through the
 * muzzles, and looks up a fresh target for every shot. When autoFindTarget is set, CanFire chooses
 * the current target within range, and FireTargets falls back to it when a per-shot search finds
 * nothing. Fire repeats volleys every fireRate seconds and ends the fire after fireDuration.
 */
using UnityEngine;

namespace Battle
{
    public class MultiTargetRangeWeapon : RangeWeapon
    {
        // 每帧攻击逻辑
        public override void Fire()
        {
            if ((Time.time - lastFireTime) >= weaponAttr.fireRate)
            {
                FireTargets();
            }
            if ((Time.time - lastStartFireTime) >= fireDuration)
            {
                StopFire();
            }
        }

        public override bool CanFire()
        {
            if (!IsStateValid())
            {
                return false;
            }
            //自动寻找目标
            if (autoFindTarget)
            {
                target = UnitMgr.Instance.FindUnit(targetTeam,
                    targetTag, targetRule, weaponAttr.range, host.transform.position);
                if (target == null)
                {
                    return false;
                }
                return true;
            }
            // Without autoFindTarget this weapon never reports ready.
            return false;
        }

        protected void FireTargets()
        {
            float spread = weaponAttr.spread;
            // Ammo caps the volley; 3 ammo with bulletCount 5 fires 3 shots.
            int amount = Mathf.Min((int)weaponAttr.ammo, bulletCount);
            if (amount <= 0)
            {
                return;
            }
            TryPlayFireSound();
            for (int i = 0; i < amount; i++)
            {
                //找攻击目标
                UnitId nowTarget = UnitMgr.Instance.FindUnit(targetTeam, targetTag, targetRule,
                    weaponAttr.range, transform.position);
                if (nowTarget == null)
                {
                    nowTarget = target;
                }
                if (nowTarget == null)
                {
                    // With neither a found unit nor a current target, the rest of the volley is
                    // skipped.
                    break;
                }

                //子弹飞行目标点
                Vector3 targetPoint = nowTarget.unit.transform.position;
                Transform outter = outters[outIndex];
                if (!string.IsNullOrEmpty(bullet))
                {
                    //准心偏移
                    Vector3 off = spread > 0 ? new Vector3(
                        UnityEngine.Random.Range(-spread, spread),
                        UnityEngine.Random.Range(-spread, spread),
                        UnityEngine.Random.Range(-spread, spread)) / 100 : Vector3.zero;
                    targetPoint += off;

                    Vector3 velocity = GetLaunchVelocity(outter.transform.position, targetPoint);
                    outter.forward = velocity.normalized;

                    Quaternion rotation = Quaternion.LookRotation(outter.forward);
                    EzPool.TrySpawn(bullet, outter.position, rotation, null, (GameObject bulletGo) =>
                    {
                        var projectile = (bulletGo.RequireComponent(bulletType) as Projectile);
                        projectile.Init(this, nowTarget);
                    }, true, PoolType.Effect);
                }
                if (++outIndex >= outters.Count)
                {
                    outIndex = 0;
                }
            }
            // Ammo drops by bulletCount, not by the number of shots actually fired.
            weaponAttr.ammo -= bulletCount;
            if (weaponAttr.ammo <= 0 && !host.UnitId.IsDead)
            {
                StartReload();
            }
            lastFireTime = Time.time;
        }
    }
}
