/*
 * Drives a healer that finds a damaged ally, moves within range and keeps healing it through a
 * beam effect. Awake takes a pooled bullet object as the beam and subscribes cleanup to host death
 * and to despawning all units. UpdateUnitHeal has three states: with no valid target it waits and
 * calls FindTarget; with a target out of range it walks closer; in range it stretches the beam and
 * refreshes a heal buff every frame. DespawnBullet returns the beam to the pool and nulls it,
 * which stops all healing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 军营添加捡小补翅丫 给周边塔提升血量
    /// </summary>
    public class UnitHealBehavior : BaseBehavior
    {
        /// <summary>
        /// 找目标间隔
        /// </summary>
        public float findTargetInterval = 2;
        /// <summary>
        /// 维修范围半径
        /// </summary>
        public float range = 5F;
        /// <summary>
        /// 维修buff的刷新间隔
        /// </summary>
        public float healBuffUpdateInterval = 1f;
        /// <summary>
        /// 维修子弹
        /// </summary>
        public string bulletName = "enemybullet5";
        /// <summary>
        /// 被维修单位
        /// </summary>
        private UnitId target;
        /// <summary>
        /// 维修道具的位置
        /// </summary>
        public Transform outter;
        private float time;
        private GameObject healBullet;
        /// <summary>
        /// 渲染组件
        /// </summary>
        private ParticleSystemRenderer bulletPsr;
        /// <summary>
        /// 是否正在维修
        /// </summary>
        private bool isHealing;
        /// <summary>
        /// 是否已经注册维修死亡委托
        /// </summary>
        private bool registrDeadEvent;

        /// <summary>
        /// 继承的虚函数
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            // 初始化子弹
            EzPool.TrySpawn(bulletName, Vector3.zero, (GameObject o) =>
            {
                healBullet = o;
                healBullet.SetActive(false);
                bulletPsr = healBullet.GetComponent<ParticleSystemRenderer>();
            }, true);
            isHealing = false;
            //事件监听只注册一次
            if (!registrDeadEvent)
            {
                registrDeadEvent = true;
                host.OnDeadEvent += OnHostDead;
                BattleAgent.Instance.DespawnAllUnitsEvent += OnDespawnAllUnits;
            }
        }

        /// <summary>
        /// Update （更新维修功能）
        /// </summary>
        private void Update()
        {
            if (Pause())
            {
                return;
            }

            if (UpdateBlackHoleTraction())
            {
                return;
            }

            if (UpdateStun())
            {
                return;
            }

            UpdateUnitHeal();
        }

        /// <summary>
        /// 当前目标的血量是否已经满状态
        /// </summary>
        /// <returns></returns>
        private bool IsTargetHealthFull()
        {
            if (target != null)
            {
                var health = target.unit.GetComponent<Health>();
                // Less than 1 point missing counts as full: 99.5 of 100 is full, 99 of 100 is not.
                return (health.maxHealth - health.health) < 1;
            }

            return false;
        }

        /// <summary>
        /// 更新维修功能
        /// </summary>
        public bool UpdateUnitHeal()
        {
            if (healBullet == null)
            {
                return false;
            }


            if (target == null || target.IsDead || IsTargetHealthFull())
            {
                // Hosts without the Soldier tag walk toward the world origin while they have no
                // target; soldiers stay where they are.
                if (!Util.HasTag(host.unitTag, UnitTag.Soldier))
                {
                    navMeshAgent.isStopped = false;
                    navMeshAgent.destination = Vector3.zero;
                }
                


                // 没有目标了 去寻找新目标
                isHealing = false;
                target = null;
                healBullet.SetActive(false);
                // time is not reset here, so once it reaches findTargetInterval, FindTarget runs
                // every frame until a target is found; starting a heal sets it back to 0.
                time += Time.deltaTime;
                if (time >= findTargetInterval)
                {
                    FindTarget();
                }
            }
            else if (!isHealing)
            {
                // 有目标 但是没有修  判断离目标的距离是否在修理距离内
                if (Vector2.Distance(target.unit.transform.position.ToVector2(), transform.position.ToVector2()) > range)
                {
                    // 如果距离超了，移动靠近目标
                    navMeshAgent.isStopped = false;
                    // The range check above compares the ToVector2 projections of both positions,
                    // while the move target is the target's position with y set to 0.
                    Vector3 pos = target.unit.transform.position;
                    pos.y = 0;
                    navMeshAgent.destination = pos;
                }
                else
                {
                    // 开始准备修
                    navMeshAgent.isStopped = true;
                    isHealing = true;
                    time = 0;
                }
            }
            else
            {
                // 开示正在修理目标的血量
                healBullet.SetActive(true);
                // The beam starts at outter, is stretched by lengthScale to the distance to the
                // target and turned to face it.
                Vector3 start = outter.position;
                Vector3 end = target.unit.transform.position;
                bulletPsr.lengthScale = Vector3.Distance(start, end);
                bulletPsr.transform.position = start;
                // A Heal buff with value attr.Damage and tick interval healBuffUpdateInterval is
                // re-added every frame with duration 0.3, so it lapses about 0.3 seconds after the
                // beam stops.
                bulletPsr.transform.LookAt(end);
                // 全程采用这个状态来给塔继续回血
                target.unit.GetComponent<BuffMgr>().AddBuff(new BuffArgs
                {
                    type = BuffType.Heal,
                    value = attr.Damage,
                    updateInterval = healBuffUpdateInterval,
                    duration = 0.3f,
                }, host.UnitId, true);
            }

            return true;
        }

        /// <summary>
        /// 寻找目标
        /// </summary>
        private void FindTarget()
        {
            // 寻找一个 受了10点伤害的单位
            List<UnitId> units = UnitMgr.Instance.FindLowHealthUnit(host.unitTeam, 10, false,
                (UnitTag.Air | UnitTag.Invisible | UnitTag.Forcefield));

            // 从寻找到的受了伤害的单位中随机一个
            if (units.Count > 0)
            {
                // Random.Range with ints excludes units.Count, so each listed unit has an equal
                // chance of being chosen.
                target = units[Random.Range(0, units.Count)];
                return;
            }

            target = null;
        }

        /// <summary>
        /// 宿主死亡回调
        /// </summary>
        /// <param name="u"></param>
        private void OnHostDead(Unit u)
        {
            DespawnBullet();
        }

        /// <summary>
        /// 清掉所有Unit的回调函数
        /// </summary>
        private void OnDespawnAllUnits()
        {
            DespawnBullet();
        }

        /// <summary>
        /// 回收维修子弹
        /// </summary>
        private void DespawnBullet()
        {
            if (healBullet == null)
            {
                return;
            }

            // Nulling the reference after despawning turns later calls into no-ops and stops
            // UpdateUnitHeal from using an object returned to the pool.
            EzPool.Despawn(healBullet);
            healBullet = null;
        }
    }
}
