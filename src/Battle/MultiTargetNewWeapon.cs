/*
 * Fires the whole ammo in one volley of tracking shells fanned around the turret, spread across
 * units near the target. With autoFindTarget set, CanFire picks a target within weapon range and
 * remembers where it stood. FireTargets then gathers units within m_searchRange of the target, or
 * of that remembered spot if the target has died, and assigns shells to them in turn. With the
 * commander flag, every sixth volley instead focuses on a single unit found within weapon range,
 * and DamageTarget adds PointFireDamageAdd while triggerPointFire is set. Fire runs a volley each
 * time fireRate has passed and ends the fire after fireDuration.
 */
using UnityEngine;

namespace Battle
{
    public class MultiTargetNewWeapon : RangeWeapon
    {
        public int AttackPointFireCount = 6;
        public float PointFireDamageAdd = 0.2f;
        public float bulletSpeed1 = 1;
        public float bulletSpeed2 = 2;
        public float m_searchRange = 10;   //攻击搜索范围
        public float m_dis = 5; //起始点距离point的距离

        protected int fireCount;
        protected bool triggerPointFire;
        /// <summary>
        /// The target's position when it was found, used as the search center if the target dies
        /// before the volley.
        /// </summary>
        protected Vector3 targetFindPos;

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
                targetFindPos = target.unit.transform.position;
                return true;
            }
            // Without autoFindTarget this weapon never reports ready.
            return false;
        }

        public override void DamageTarget(UnitId unit)
        {
            // With damageRate 0.5 on an attr.damage of 200, the damage is 100, then multiplied by
            // attr.attack; at attack 1 the attack-point bonus of 0.2 raises it to 120.
            float damage = weaponAttr.damageRate > 0 ? attr.damage * weaponAttr.damageRate : weaponAttr.damage;
            damage *= attr.attack;
            //“攻击点”伤害加成
            if (attr.specCommander && triggerPointFire)
            {
                damage *= (1 + PointFireDamageAdd);
            }
            BattleAgent.Instance.DamageTarget(host.UnitId, unit, damage);
        }

        protected void FireTargets()
        {
            int amount = (int)weaponAttr.ammo;
            if (amount <= 0)
            {
                return;
            }

            Vector3 towerPos = towerGun.transform.position;
            Vector3 forward = towerGun.transform.up;  //以 上为方向
            Vector3 right = towerGun.transform.forward; //以右为方向
            // Shells are spread evenly over a full turn; 6 ammo gives 60 degrees between shells.
            float angle = 360.0f / amount;

            bool bPointFireAttack = false;
            //计数触发“攻击点”逻辑
            if (attr.specCommander)
            {
                fireCount++;
                // The count of 6 is fixed here; once reached, this volley becomes an attack-point
                // volley and the counter restarts.
                if (fireCount >= 6) //每攻击6次增伤后，重新计数
                {
                    bPointFireAttack = true;
                    fireCount = 0;
                }
            }
            //找出potin的范围
            System.Collections.Generic.List<UnitId> finds = null;
            if (bPointFireAttack)
            {
                triggerPointFire = true;
                UnitId find = UnitMgr.Instance.FindUnit(targetTeam,
                    targetTag,
                    targetRule,
                    weaponAttr.range,
                    transform.position);
                if (find != null)
                {
                    finds = new System.Collections.Generic.List<UnitId>(1);
                    finds.Add(find);
                }
            }
            else
            {
                triggerPointFire = false;
                Vector3 battlePos = targetFindPos;
                if (target != null && !target.IsDead)
                {
                    battlePos = target.unit.transform.position;
                }
                finds = UnitMgr.Instance.FindUnits(targetTeam,
                    targetTag,
                    targetRule,
                    m_searchRange,
                    battlePos);
            }
            //输出有效性         
            if (finds == null || finds.Count <= 0)
            {
                //减掉本次的计数
                fireCount--;
                return;
            }
            TryPlayFireSound();
            //投射目标
            int index = 0;
            for (int i = 0; i < amount; i++)
            {
                // Each shell's direction is the turret's up axis turned by its share of the circle
                // around the turret's forward axis.
                Vector3 dir = Quaternion.AngleAxis(angle * i, right) * forward;

                UnitId targetUnit = finds[index];
                Vector3 targetPoint = targetUnit.unit.transform.position;
                Transform outter = outters[outIndex];
                if (!string.IsNullOrEmpty(bullet))
                {
                    Vector3 destination;
                    //子弹初始位置 抛物线的起始点
                    destination = towerPos + (dir.normalized * m_dis);
                    // The launch direction only orients the muzzle and the spawn rotation.
                    Vector3 launchDir = GetLaunchVelocity(outter.transform.position, targetPoint);
                    outter.forward = launchDir.normalized;

                    Quaternion rotation = Quaternion.LookRotation(outter.forward);
                    var foward = (Vector2)(-right.normalized);
                    EzPool.TrySpawn(bullet, outter.position, rotation, null, (GameObject bulletGo) =>
                    {
                        Component projectile = bulletGo.RequireComponent(bulletType);
                        //设置初始子弹的坐标位置
                        projectile.transform.position = towerPos;
                        var trackProjectile = projectile as TrackProjectile;
                        trackProjectile.Init(this, targetUnit);
                        trackProjectile.InitProjectile(destination, foward,
                            bulletSpeed1, bulletSpeed2);
                    }, true, PoolType.Effect);
                }
                if (++outIndex >= outters.Count)
                {
                    outIndex = 0;
                }
                // Targets repeat in order; 6 shells on 2 units alternate between them, three each.
                if (++index >= finds.Count)
                {
                    index = 0;
                }
            }
            // A volley uses all the ammo, and the reload starts only while the host is alive.
            weaponAttr.ammo = 0;

            if (weaponAttr.ammo <= 0 && !host.UnitId.IsDead)
            {
                weaponAttr.ammo = 0;
                StartReload();
            }
            lastFireTime = Time.time;
        }

        private void CommanderAttack()
        {

        }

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
    }
}
