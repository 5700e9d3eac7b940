/*
 * Flies the host over the densest enemy spot and burns ground units there. IsStateValid and Fire
 * both ask UnitMgr.MostSerriedEnemy for a target within radius. Fire records that target's
 * position, takes movement from SatelliteAircraftBehavior through isAnotherMove and sets isFlying,
 * and Update then steers the host to a point above the target. On arrival, Update plays the
 * animation, spawns the fire effect and schedules the damage ticks. After fireDuration, a final
 * callback hands movement back, stops firing and restarts the cooldown.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Battle
{
    public class SatelliteBurnEnemyWeapon : Weapon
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
        /// 统计范围
        /// </summary>
        [Tooltip("统计范围")]
        public float radius = 30;

        /// <summary>
        /// 敌人与敌人之间的范围
        /// </summary>
        [Tooltip("敌人与敌人之间的范围")]
        public float enemyBetweenRadius = 3;

        /// <summary>
        /// 燃烧范围
        /// </summary>
        [Tooltip("火焰燃烧范围")]
        public float burnRange = 3;

        /// <summary>
        /// Ground position of the chosen target at fire time. Burn ticks measure range from here
        /// even if that unit moves away.
        /// </summary>
        private Vector3 densityPoint;
        private SatelliteAircraftBehavior aircraftBehavior;
        /// <summary>
        /// Flight goal: the target's x and z at a fixed height of 8.5.
        /// </summary>
        private Vector3 endPos;
        public GameObject satelliteGo;
        /// <summary>
        /// Set from Fire until the host reaches endPos; Update only moves the host while it is set.
        /// </summary>
        private bool isFlying;

        public override bool Aim()

        {
            return true;
        }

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
        /// Both branches require a target, so the weapon stays idle when no enemy is found. The
        /// first shot waits firstFireCd, and later ones wait fireRate / attr.speed; for example,
        /// fireRate 10 and speed 2 give 5 s.
        /// </summary>
        public override bool IsStateValid()
        {
            Unit target = UnitMgr.Instance.MostSerriedEnemy(host, radius, enemyBetweenRadius);
            if (first)
            {
                return Time.time - lastFireTime >= firstFireCd && target != null;
            }
            return Time.time - lastFireTime >= weaponAttr.fireRate / attr.speed && target != null;
        }

        public override void Fire()
        {
            first = false;
            // isFiring is set here and only cleared through StopFire, so the flight and the burn
            // start once per cycle.
            if (Time.time - lastStartFireTime >= fireActionTime && !isFiring)
            {
                Unit target = UnitMgr.Instance.MostSerriedEnemy(host, radius, enemyBetweenRadius);
                // Queried again because the target seen by IsStateValid may be gone. With none,
                // the cycle ends and the cooldown restarts.
                if (target == null)
                {
                    StopFire();
                    lastFireTime = Time.time;
                    return;
                }

                densityPoint = target.transform.position;
                endPos = new Vector3(densityPoint.x, 8.5f, densityPoint.z);
                // Hands movement control to this weapon so the aircraft behaviour does not move
                // the host during the scripted flight.
                aircraftBehavior.isAnotherMove = true;
                isFlying = true;
                isFiring = true;
            }
        }

        private void Update()
        {
            if (isFlying)
            {
                Quaternion targetRotation = Quaternion.LookRotation(endPos - host.transform.position);
                host.transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, aircraftBehavior.rotateSpeed * Time.deltaTime);
                // Moves at twice the aircraft's moveSpeed. Arrival is judged on the 2D distance
                // from ToVector2, so the host's height does not delay it.
                host.transform.position = Vector3.MoveTowards(host.transform.position, endPos, Time.deltaTime * aircraftBehavior.moveSpeed * 2);
                if (Vector2.Distance(endPos.ToVector2(), host.transform.position.ToVector2()) <= 0.1f)
                {
                    isFlying = false;
                    lastStartFireTime = Time.time;
                    // 武器转向，攻击。然后已经开火
                    satelliteGo.transform.rotation = Quaternion.identity;
                    // 播放动画
                    if (anim != null)
                    {
                        anim.TryPlay(animName);
                    }
                    // 伤害燃烧区域单位
                    List<Unit> enemies = UnitMgr.Instance.enemies;
                    // In PvP, the friendly list serves as the enemy list when this weapon targets
                    // Friend.
                    if (Spawner.Instance.IsPvp && targetTeam == UnitTeam.Friend)
                    {
                        enemies = UnitMgr.Instance.friends;
                    }
                    // 火 #32191900来源的特效
                    EzPool.TrySpawn("satbullet13skill", densityPoint, go =>
                    {
                        go.GetComponent<AutoDespawn>().Time = weaponAttr.duration;
                    });

                    // One tick for each whole step below duration, each with delay i. A duration
                    // of 3 gives ticks at delays 0, 1 and 2, and a duration of 2.5 also gives
                    // three ticks.
                    for (int i = 0; i < weaponAttr.duration; i++)
                    {
                        Util.RunCoroutine(this, i, () =>
                        {
                            for (int j = 0; j < enemies.Count; j++)
                            {
                                Unit unit = enemies[j];
                                // Air units are skipped, so only ground units within burnRange of
                                // densityPoint take damage.
                                if (unit == null || unit.UnitId.IsDead || Util.HasTag(unit.unitTag, UnitTag.Air))
                                {
                                    continue;
                                }
                                Vector3 unitPos = unit.transform.position;
                                if (Vector2.Distance(densityPoint.ToVector2(), unit.transform.position.ToVector2()) < burnRange)
                                {
                                    DamageTarget(unit.UnitId);
                                }
                            }
                        });
                    }
                    // Ends the cycle fireDuration after arrival, whenever the burn ticks finish.
                    Util.RunCoroutine(this, fireDuration, () =>
                    {
                        aircraftBehavior.isAnotherMove = false;
                        isFlying = false;
                        StopFire();
                        lastFireTime = Time.time;
                    });
                }
            }

        }
    }
}
