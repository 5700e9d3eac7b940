/*
 * Arcs burning bombs onto the densest enemy group while the aircraft's own movement is paused.
 * Fire finds a target with UnitMgr.MostSerriedEnemy. FireBullet spends ammo, aims each muzzle with
 * a launch velocity and spawns burnBulletCount parabolic projectiles per shot, with their landing
 * points spread on a circle around the target. When a projectile hits, OnBulletHit either calls
 * Bomb, which collects the units in the blast and damages them repeatedly, or damages the unit it
 * hit directly. It then spawns the impact effect and plays the hit sound, and StopFire gives
 * movement back to SatelliteAircraftBehavior.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class SatelliteBurnWeapon : ParabolaWeapon
    {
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
        /// 燃烧子弹颗粒数
        /// </summary>
        public int burnBulletCount = 5;
        
        private SatelliteAircraftBehavior aircraftBehavior;

        protected override void Awake()
        {
            base.Awake();
            aircraftBehavior = host.GetComponent<SatelliteAircraftBehavior>();
        }

        /// <summary>
        /// When exploseRange is above 0, the direct-hit branch is skipped, so splash damage and
        /// single-target damage never both apply.
        /// </summary>
        public override void OnBulletHit(Projectile projectile, RaycastHit hit, Quaternion rotate)
        {
            float exploseRange = weaponAttr.exploseRange;

            string impact = this.impact;
            string missImpact = this.missImpact;

            Unit unit = hit.collider.gameObject.GetComponent<Unit>();
            if (weaponAttr.exploseRange > 0)
            {
                Bomb(hit.point, exploseRange);
            }
            else if (unit != null && (unit.unitTag & targetTag) != 0)
            {
                // A direct hit damages the unit only if its tag shares a bit with targetTag.
                DamageTarget(unit.UnitId);
            }
            if (!string.IsNullOrEmpty(impact))
            {
                Quaternion impactRotation = rotateImpact ? rotate : Quaternion.identity;
                // missImpact is used only when the hit object has no Unit and missImpact is set.
                // Both effects depend on impact being non-empty.
                if (unit == null && !string.IsNullOrEmpty(missImpact))
                {
                    EzPool.TrySpawn(missImpact, hit.point, impactRotation);
                }
                else
                {
                    EzPool.TrySpawn(impact, hit.point, impactRotation);
                }
            }
            TryPlayHitSound();
        }

        protected override void Bomb(Vector3 center, float? exploseRangeArgs = null)
        {
            float exploseRange = exploseRangeArgs == null ? weaponAttr.exploseRange : (float)exploseRangeArgs;
            // colliders is a reused buffer, so each blast sees at most that many colliders.
            int size = Physics.OverlapSphereNonAlloc(center, exploseRange, colliders, bulletLayerMask);
            int bombUnitCount = 0;
            List<Unit> units = new List<Unit>();
            for (int i = 0; i < size; i++)
            {
                if (i >= colliders.Length)
                {
                    break;
                }
                Collider collider = colliders[i];
                // GetComponentInParent together with the Contains check counts each unit once,
                // even when several of its colliders fall inside the sphere.
                var unit = collider.GetComponentInParent<Unit>();
                if (unit != null && !units.Contains(unit) && Util.HasTag(unit.unitTag, targetTag))
                {
                    units.Add(unit);
                    bombUnitCount++;
                }
            }

            // 持续伤害
            for (int i = 0; i < weaponAttr.duration; i++)
            {
                // The unit list is fixed at impact, so units that arrive later are not hit, and
                // units that leave keep taking damage. The delays run from 0 up to below duration,
                // so a duration of 3 gives three hits.
                Util.RunCoroutine(this, i, () =>
                {
                    foreach (Unit u in units)
                    {
                        DamageTarget(u.UnitId);
                    }
                });
            }
        }

        public override bool CanFire()
        {
            return IsStateValid() && Spawner.Instance.IsNotEditMode();
        }

        /// <summary>
        /// Adds the requirement that a target exists to the base readiness check.
        /// </summary>
        public override bool IsStateValid()
        {
            Unit target = UnitMgr.Instance.MostSerriedEnemy(host, radius, enemyBetweenRadius);
            return base.IsStateValid() && target != null;
        }

        public override void Fire()
        {
            // Shoots at most once per fireRate within a cycle, and only once fireActionTime has
            // passed since the cycle began.
            if (Time.time - lastFireTime >= weaponAttr.fireRate && Time.time - lastStartFireTime >= fireActionTime)
            {
                lastFireTime = Time.time;
                // Movement is taken before the target check; the no-target path goes through
                // StopFire, which gives it back.
                aircraftBehavior.isAnotherMove = true;

                Unit target = UnitMgr.Instance.MostSerriedEnemy(host, radius, enemyBetweenRadius);
                if (target == null)
                {
                    StopFire();
                    lastFireTime = Time.time;
                    return;
                }
                this.target = target.UnitId;
                FireBullet(target.transform.position);
            }
            // Checked on every call, so the cycle ends fireDuration after it began.
            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }

        public override void StopFire()
        {
            base.StopFire();
            aircraftBehavior.isAnotherMove = false;
        }

        /// <summary>
        /// 炸弹下落
        /// </summary>
        /// <param name="endPosition">终点位置</param>
        public void FireBullet(Vector3 endPosition)
        {
            float spread = weaponAttr.spread;
            // Shots are capped by the remaining ammo; for example, ammo 2 and bulletCount 3 give 2
            // shots. There are no shots when ammo is 0 or below.
            int currentBulletCount = Mathf.Min((int)weaponAttr.ammo, bulletCount);
            if (currentBulletCount <= 0)
            {
                return;
            }
            TryPlayFireSound();

            for (int i = 0; i < currentBulletCount; i++)
            {
                Transform outter = outters[outIndex];
                if (!string.IsNullOrEmpty(bullet))
                {
                    // Spread is divided by 100 on each axis, so a spread of 50 moves the aim point
                    // by up to 0.5 on each axis.
                    Vector3 offset = spread > 0 ? new Vector3(UnityEngine.Random.Range(-spread, spread), UnityEngine.Random.Range(-spread, spread), UnityEngine.Random.Range(-spread, spread)) / 100 : Vector3.zero;
                    Vector3 tempPosition = endPosition + offset;
                    // The muzzle is turned along the launch velocity, and every projectile of this
                    // shot starts with that rotation.
                    Vector3 target = GetLaunchVelocity(outter.transform.position, tempPosition);
                    outter.forward = target.normalized;
                    Quaternion rotate = Quaternion.LookRotation(outter.forward);

                    // 燃烧范围半径
                    float randomRange = 2;
                    // Sets targetPosition before each SpawnBullet call, at burnBulletCount evenly
                    // spaced points on a circle of radius randomRange around endPosition rather
                    // than the spread point. With 5 projectiles they sit 72° apart, and j = 1
                    // lands at x + 2·cos 72° ≈ x + 0.62 and z + 2·sin 72° ≈ z + 1.90.
                    for (int j = 0; j < burnBulletCount; j++)
                    {
                        // 计算当前炸弹的角度
                        float angle = j * (2 * Mathf.PI) / burnBulletCount;

                        // 计算炸弹的位置偏移
                        float offsetX = endPosition.x + randomRange * Mathf.Cos(angle);
                        float offsetZ = endPosition.z + randomRange * Mathf.Sin(angle);

                        // 计算最终位置
                        targetPosition = new Vector3(offsetX, endPosition.y, offsetZ);

                        // 发射炸弹
                        SpawnBullet(outter, rotate);
                    }

                }
                // Muzzles are used in turn, one per shot.
                outIndex = ++outIndex % outters.Count;
            }
            // Ammo drops by bulletCount on each call; at zero or below, a reload starts unless the
            // host is dead.
            weaponAttr.ammo -= bulletCount;
            if (weaponAttr.ammo <= 0 && !host.UnitId.IsDead)
            {
                StartReload();
            }
            lastFireTime = Time.time;
        }

        protected override void SpawnBullet(Transform outter, Quaternion rotate)
        {
            // Copied to a local so the projectile is bound to the target that is current at spawn
            // time, even if the field changes before the pool callback runs.
            UnitId weaponTarget = target;
            EzPool.TrySpawn(Bullet, outter.position, rotate, null, (bulletGo) =>
            {
                bulletGo.RequireComponent<ParabolaProjectile>().Init(this, weaponTarget);
            }, true, PoolType.Effect);
        }
    }
}
