/*
 * Knocks nearby flying enemies to the ground for a while. Once per cycle, Fire stuns each non-Land
 * enemy within WaveRange of the host on the 2D plane, tweens it down to a fixed height and then
 * retags it from Air to Land. After weaponAttr.duration, a scheduled callback retags the survivors
 * as Air, puts them back at a flying height chosen by their behaviour type and stops firing.
 * stunEnemies carries the affected units from Fire to that delayed callback.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Battle
{
    public class SatelliteDownEnemyWeapon : Weapon
    {
        /// <summary>
        /// 首次攻击CD
        /// </summary>
        public float firstFireCd = 5f;

        /// <summary>
        /// 首次攻击
        /// </summary>
        private bool first = true;

        /// <summary>
        /// 冲击波范围
        /// </summary>
        [Tooltip("冲击波范围")]
        public float WaveRange = 30;

        /// <summary>
        /// 暂时击落时间
        /// </summary>
        [Tooltip("敌方空中单位暂时击落至地面的时间")]
        public float downEnemyTime = 2;

        /// <summary>
        /// Cleared at the start of each wave and read by the restore callback.
        /// </summary>
        private List<Unit> stunEnemies = new List<Unit>(); // 被击落的敌人

        /// <summary>
        /// Reports ready without turning, because the wave is centred on the host.
        /// </summary>
        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        public override bool CanFire()
        {
            return IsStateValid() && Spawner.Instance.IsNotEditMode();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            first = true;
        }

        /// <summary>
        /// firstFireCd applies only before the first wave; after that the base cooldown rules
        /// apply.
        /// </summary>
        public override bool IsStateValid()
        {
            if (first)
            {
                return Time.time - lastFireTime >= firstFireCd;
            }
            return base.IsStateValid();
        }

        public override void Fire()
        {
            first = false;
            // isFiring stays true until the restore callback calls StopFire, so a new wave cannot
            // start while units are still downed.
            if (Time.time - lastStartFireTime >= fireActionTime && !isFiring)
            {
                // The cooldown is measured from the start of the wave.
                lastFireTime = Time.time;
                stunEnemies.Clear();
                isFiring = true;
                List<Unit> enemies = UnitMgr.Instance.enemies;
                if (Spawner.Instance.IsPvp && targetTeam == UnitTeam.Friend)
                {
                    enemies = UnitMgr.Instance.friends;
                }
                foreach (Unit enemy in enemies)
                {
                    // Units already tagged Land are skipped, so only units not already on the
                    // ground are knocked down.
                    if (enemy == null || enemy.UnitId.IsDead || Util.HasTag(enemy.unitTag, UnitTag.Land))
                    {
                        continue;
                    }
                    Vector3 unitPos = enemy.transform.position;
                    if (Vector2.Distance(host.transform.position.ToVector2(), enemy.transform.position.ToVector2()) < WaveRange)
                    {
                        // Buff 持续时间
                        stunEnemies.Add(enemy);
                        enemy.RequireComponent<BuffMgr>().AddBuff(new BuffArgs()
                        {
                            type = BuffType.Stun,
                            duration = weaponAttr.duration
                        }, null);
                        Vector3 pos = enemy.transform.position;
                        pos.y = 0.75f;
                        // The tag change waits for the descent, so the unit stays tagged Air while
                        // it falls during downEnemyTime.
                        enemy.transform.DOMove(pos, downEnemyTime).OnComplete(() =>
                        {
                            Util.UnsetTag(ref enemy.unitTag, UnitTag.Air);
                            Util.SetTag(ref enemy.unitTag, UnitTag.Land);
                        });
                        // Registers OnEnemyDead so that a unit which dies while downed gets its
                        // Air tag back.
                        enemy.OnDeadEvent += OnEnemyDead;
                    }
                }
                // 持续时间恢复高度
                Util.RunCoroutine(this, weaponAttr.duration, () =>
                {
                    foreach (Unit stunEnemy in stunEnemies)
                    {
                        if (stunEnemy == null || stunEnemy.UnitId.IsDead)
                        {
                            continue;
                        }
                        // 恢复位置
                        Util.UnsetTag(ref stunEnemy.unitTag, UnitTag.Land);
                        Util.SetTag(ref stunEnemy.unitTag, UnitTag.Air);

                        // 是否死亡，是否处于失效
                        if (!Util.HasTag(stunEnemy.unitTag, UnitTag.Land))
                        {
                            Vector3 pos = stunEnemy.transform.position;
                            if (stunEnemy.TryGetComponent(out SatelliteAircraftBehavior behavior))
                            {
                                // The integer overload of Random.Range excludes its maximum, so
                                // satellite aircraft return at 7 to 12 and crows or helicopters at
                                // 6 to 9. HeroFlyDefendBehavior is checked last and overrides the
                                // others with FlyHeight, and units matching none keep their
                                // current height.
                                pos.y = Random.Range(7, 13);
                            }
                            if (stunEnemy.TryGetComponent(out CrowBehavior behavior1) || stunEnemy.TryGetComponent(out HelicopterBehavior behavior2))
                            {
                                pos.y = Random.Range(6, 10);
                            }
                            if (stunEnemy.TryGetComponent(out HeroFlyDefendBehavior flyDefendBehavior))
                            {
                                pos.y = flyDefendBehavior.FlyHeight;
                            }
                            stunEnemy.transform.position = pos;
                        }
                    }
                    StopFire();
                });
            }
        }

        private void OnEnemyDead(Unit enemy)
        {
            Util.UnsetTag(ref enemy.unitTag, UnitTag.Land);
            Util.SetTag(ref enemy.unitTag, UnitTag.Air);
        }
    }
}
