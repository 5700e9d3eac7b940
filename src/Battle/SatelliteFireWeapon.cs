/*
 * Drops the host low and burns ground enemies around it. Once per cycle, Fire takes movement from
 * SatelliteAircraftBehavior, tweens the host down to a fixed height over 2 s, then schedules
 * weaponAttr.duration damage ticks against non-Air enemies within fireDamageRange. A separate
 * callback after duration gives movement back and resets fired, isFiring and the cooldown.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 卫星喷火
    /// </summary>
    public class SatelliteFireWeapon : Weapon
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
        /// 是否已经开火
        /// </summary>
        private bool fired = false;

        /// <summary>
        /// 随机飞行指示
        /// </summary>
        private SatelliteAircraftBehavior aircraftBehavior;

        /// <summary>
        /// 火焰范围
        /// </summary>
        [Tooltip("火焰范围")]
        public float fireDamageRange = 30;

        private List<Unit> damageEnemies = new List<Unit>();

        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        protected override void Awake()
        {
            aircraftBehavior = host.GetComponent<SatelliteAircraftBehavior>();
            base.Awake();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            first = true;
        }

        public override bool CanFire()
        {
            return IsStateValid() && Spawner.Instance.IsNotEditMode();
        }

        /// <summary>
        /// Returns true while a sequence runs, so cooldown checks cannot cut it short. Otherwise
        /// the first shot waits firstFireCd, and later ones wait fireRate / attr.speed.
        /// </summary>
        public override bool IsStateValid()
        {
            if (fired)
            {
                return true;
            }
            if (first)
            {
                return Time.time - lastFireTime >= firstFireCd;
            }
            return Time.time - lastFireTime >= weaponAttr.fireRate / attr.speed;
        }

        public override void Fire()
        {
            first = false;
            // Stamped on every call, and the end callback stamps it again, so the cooldown counts
            // from the end of the sequence.
            lastFireTime = Time.time;
            damageEnemies.Clear();
            SatelliteFireWeaponAttr attrWeapon = weaponAttr as SatelliteFireWeaponAttr;

            // weaponAttr must be a SatelliteFireWeaponAttr here. A sequence starts only when
            // duration has passed since lastStartFireTime and none is already running.
            if (Time.time - lastStartFireTime >= attrWeapon!.duration && !fired)
            {
                lastStartFireTime = Time.time;
                fired = true;
                isFiring = true;

                aircraftBehavior.isAnotherMove = true;
                // 飞到预备位置
                Vector3 lowEnd = host.transform.position;
                lowEnd.y = 0.15f;
                // Damage waits for the 2 s descent, and tick i runs at delay i after that. A
                // duration of 3 therefore gives ticks 2, 3 and 4 s after the start.
                float time = 2;
                host.transform.DOMove(lowEnd, 2);
                Util.RunCoroutine(this, time, () =>
                {
                    for (int i = 0; i < attrWeapon.duration; i++)
                    {
                        Util.RunCoroutine(this, i, () =>
                        {
                            List<Unit> enemies = UnitMgr.Instance.enemies;
                            // In PvP, the friendly list is burned when this weapon targets Friend.
                            if (Spawner.Instance.IsPvp && targetTeam == UnitTeam.Friend)
                            {
                                enemies = UnitMgr.Instance.friends;
                            }
                            foreach (Unit enemy in enemies)
                            {
                                // Air units are skipped, so only ground units near the host take
                                // damage.
                                if (enemy == null || enemy.UnitId.IsDead || Util.HasTag(enemy.unitTag, UnitTag.Air))
                                {
                                    continue;
                                }
                                Vector2 hostPos = host.transform.position.ToVector2();
                                Vector2 enemyPos = enemy.transform.position.ToVector2();
                                if (Vector2.Distance(hostPos, enemyPos) < fireDamageRange)
                                {
                                    DamageTarget(enemy.UnitId);
                                }
                            }
                        });
                    }
                });


                // Scheduled from the start of the sequence, not from the end of the descent. It
                // clears fired so that IsStateValid goes back to its cooldown checks.
                Util.RunCoroutine(this, attrWeapon.duration, () =>
                {
                    aircraftBehavior.isAnotherMove = false;
                    StopFire();
                    fired = false;
                    isFiring = false;
                    lastFireTime = Time.time;
                });
            }
        }
    }
}
