/*
 * Railgun. Once fireActionTime has passed since the burst started, Fire shoots at the target, or
 * at every extra target, no more than once per fireRate interval, and it stops after fireDuration.
 * StartFire counts attacks in attackCount; in commander mode every 7th attack narrows the spread
 * by spreadScale and adds damageIncRate to the damage rate. With bursts configured, reload time
 * switches between the stored original and 0.2 seconds.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    // 加速轨道炮
    public class Weapon122 : RangeWeapon
    {
        /// <summary>
        /// 指挥官技能炸弹炮伤害的增益比例
        /// </summary>
        public float damageIncRate;

        /// <summary>
        /// 指挥官技能炸弹炮扇射的增益比例
        /// </summary>
        public float spreadScale = 0.1f;

        /// <summary>
        /// 开火次数
        /// </summary>
        public int attackCount;

        /// <summary>
        /// 静态数据中存的换弹时间，这么做是为了后面驰援冲击波修改换弹时间
        /// </summary>
        private float originReloadTime;

        /// <summary>
        /// Position in the current burst cycle, 0..burstsBulletCount.
        /// </summary>
        private int brustCount;


        public override void StartFire()
        {
            base.StartFire();

            // Example with burstsBulletCount 2: brustCount 0 uses the original reload and becomes
            // 1; 1 and 2 use 0.2 s; then the count passes 2 and wraps to 0. So every original
            // reload is followed by two short ones.
            weaponAttr.reloadTime = brustCount > 0 && brustCount <= burstsBulletCount ? 0.2f : originReloadTime;
            if (burstsBulletCount != 0)
            {
                brustCount += 1;
                if (brustCount > burstsBulletCount)
                {
                    brustCount = 0;
                }
            }
            // The counter goes up before Fire and DamageTarget read it, so the 7th, 14th and later
            // attacks meet attackCount % 7 == 0.
            attackCount += 1;
        }

        public override void Fire()
        {
            if (target == null)
            {
                StopFire();
                return;
            }
            
            if (Time.time - lastFireTime >= weaponAttr.fireRate && Time.time - lastStartFireTime >= fireActionTime)
            {
                //记录底层炸弹炮原始扇射数值
                var temp = weaponAttr.spread;
                // 指挥官技能逻辑
                if (attr.specCommander && attackCount % 7 == 0)
                {
                    weaponAttr.spread *= spreadScale;
                }
                
                //有加成目标
                if (addattackTargetCount > 0 && host.unitTeam == UnitTeam.Friend && attr.unitType == UnitType.TowerMain && targets != null)
                {
                    for (int i = 0; i < targets.Count; i++)
                    {
                        // target is reassigned to each extra target in turn, so after the loop it
                        // holds the last entry of targets.
                        target = targets[i];
                        Fire(targets[i].unit.GetPosition(GetSeed()));
                    }
                }
                else
                {
                    Fire(target.unit.GetPosition(GetSeed()));
                }

                //指挥官逻辑结束也要改回原始数值
                weaponAttr.spread = temp;
            }

            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            attackCount = 0;
            // Stored on enable, before any StartFire overwrites reloadTime with 0.2.
            originReloadTime = weaponAttr.reloadTime;
        }

        public override void DamageTarget(UnitId unit)
        {
            // 指挥官技能逻辑
            var rate = weaponAttr.damageRate;
            // Example: damageRate 1 and damageIncRate 0.5 give a rate of 1.5 on every 7th attack.
            // The branch test below still reads the unmodified weaponAttr.damageRate.
            if (attr.specCommander && attackCount % 7 == 0)
            {
                rate += damageIncRate;
            }
            
            var damage = weaponAttr.damageRate > 0f ? attr.damage * rate : weaponAttr.damage;
            damage *= attr.attack;

            //指挥官以及其他炮台选配奖励计算
            if (bombRangeRGFB != 0)
            {
                BombRGFB(unit.unit.GetPosition(GetSeed()), bombRangeRGFB, damage);
            }
            else
            {
                BattleAgent.Instance.DamageTarget(host.UnitId, unit, damage);
            }
        }
        
        //指挥官的扇扰炮特有逻辑
        public void BombRGFB(Vector3 center, float exploseRange, float damageN)
        {
            // Each distinct Unit with a matching tag among the overlapped colliders takes damageN
            // once. The camera then shakes at the center when a shake trigger is present.
            var number = Physics.OverlapSphereNonAlloc(center, exploseRange, colliders, bulletLayerMask);
            var tempUnits = new List<Unit>();
            for (var i = 0; i < number && i < colliders.Length; i++)
            {
                var unit = colliders[i].GetComponentInParent<Unit>();
                if (unit != null && !tempUnits.Contains(unit))
                {
                    if (Util.HasTag(unit.unitTag, targetTag))
                    {
                        tempUnits.Add(unit);
                        BattleAgent.Instance.DamageTarget(host.UnitId, unit.UnitId, damageN);
                    }
                }
            }

            var cameraShakeTrigger = GetComponent<CameraShakeTrigger>();
            if (cameraShakeTrigger != null)
            {
                cameraShakeTrigger.Stomp(center);
            }
        }

        public void Bursts()
        {
        }

        public void AddAttackTarget()
        {
        }
    }
}
