/*
 * Moves the host horizontally over the densest enemy cluster, then fires one projectile whose hit
 * sets off a series of area blasts. IsStateValid and Fire each query UnitMgr.MostSerriedEnemy with
 * radius and enemyBetweenRadius. Fire tweens the host over that unit for two seconds, then spawns
 * the bullet from outters[0]. The hit comes back through OnBulletHit, which clears the aircraft
 * flag, stops firing and restarts both timers, so the cooldown counts from impact. Bomb gathers
 * each distinct target unit in the sphere before damaging any of them.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Battle {
    public class SatellitePoisonWeapon : RangeWeapon {
        /// <summary>
        /// Cooldown before the first shot after each enable. Like the regular cooldown, it is
        /// measured from lastFireTime.
        /// </summary>
        public float firstFireCd = 5;
        private bool first        = true;
        private Vector3 densityPoint;
        private Unit weaponTarget;
        [Tooltip("统计范围")]
        public float radius = 30f;
        [Tooltip("敌人与敌人之间的范围")]
        public float enemyBetweenRadius = 3f;
        [Tooltip("移动到敌人最密集上空的速度")]
        public float moveSpeed = 3f;
        private List<Unit> stunEnemies                = new();
        private SatelliteAircraftBehavior aircraftBehavior;

        public override bool Aim(Vector3 targetVector) {
            return true;
        }

        protected override void Awake() {
            base.Awake();
            aircraftBehavior = host.GetComponent<SatelliteAircraftBehavior>();
        }

        protected override void OnEnable() {
            base.OnEnable();
            first = true;
        }

        public override bool CanFire() {
            return IsStateValid() && Spawner.Instance.IsNotEditMode();
        }

        public override bool IsStateValid() {
            var mostSerriedEnemy       = UnitMgr.Instance.MostSerriedEnemy (host, radius, enemyBetweenRadius);
            if (first) {
                // Later shots wait fireRate / attr.speed seconds, so fireRate 6 with speed 2 gives
                // 3 seconds. Both branches also need a dense enemy to exist.
                return Time.time - lastFireTime >= firstFireCd && mostSerriedEnemy != null;
            }
            return Time.time - lastFireTime >= weaponAttr.fireRate / attr.speed && mostSerriedEnemy != null;
        }

        public override void Fire() {
            stunEnemies.Clear();
            first = false;
            // Fire does nothing while a shot is in flight (isFiring) or until fireActionTime has
            // passed since lastStartFireTime. first is cleared before this check, so even a
            // blocked call ends the first-shot cooldown.
            if (Time.time - lastStartFireTime >= fireActionTime && !isFiring) {
                var mostSerriedEnemy = UnitMgr.Instance.MostSerriedEnemy (host, radius, enemyBetweenRadius);
                if (mostSerriedEnemy == null) {
                    StopFire ();
                    // When no cluster is found, the cooldown restarts here so the search is not
                    // repeated at once.
                    lastFireTime               =  Time.time;
                    return ;
                }

                weaponTarget = mostSerriedEnemy;
                isFiring   = true;
                // Stays true until OnBulletHit, covering both the tween and the projectile's
                // flight.
                aircraftBehavior.isAnotherMove = true;
                // 移动到敌人最密集上空
                densityPoint = mostSerriedEnemy.transform.position;
                // Keeping the host's own height makes the two-second DOMove purely horizontal.
                densityPoint.y = host.transform.position.y;
                float time = 2;
                host.transform.DOMove(densityPoint, time);
                Util.RunCoroutine(this, time, () => {
                    // The shot aims at the target's position when the delay ends, so it follows
                    // any movement during the two seconds.
                    var lookRot = Quaternion.LookRotation(weaponTarget.transform.position - outters[0].position);
                    SpawnBullet(outters[0], lookRot); 
                });
            }
        }

        public override void OnBulletHit(Projectile projectile, RaycastHit hit, Quaternion rotate) {
            aircraftBehavior.isAnotherMove = false;
            StopFire ();
            lastStartFireTime = Time.time;
            lastFireTime = Time.time;
            var bulletRange = weaponAttr.exploseRange;
            
            var impactEffect = impact;
            var missImpactEffect = missImpact;
            var enemy                = hit.collider.gameObject.GetComponent<Unit> ();
            if (weaponAttr.exploseRange > 0) {
                // Schedules one Bomb per whole step of duration, each with delay i. Duration 3
                // schedules blasts at delays 0, 1 and 2, all centred on the hit point.
                for (int i = 0; i < weaponAttr.duration; i++) {
                    Util.RunCoroutine (this, i, () => {
                        Bomb (hit.point, bulletRange);
                    });
                }
            } else {
                // With no explosion range, only a directly hit unit whose tag overlaps targetTag
                // takes damage.
                if (enemy && (enemy.unitTag & targetTag) != UnitTag.None) {
                    DamageTarget (enemy.UnitId);
                }
            }

            if (!string.IsNullOrEmpty (impactEffect)) {
                var rot = rotateImpact ? rotate : Quaternion.identity;
                EzPool.TrySpawn(impactEffect, hit.point, rot, (o) => {
                    var despawner = o.GetComponent<AutoDespawn> ();
                    // The impact effect lives for duration, the same span the repeated blasts
                    // cover.
                    despawner.Time = weaponAttr.duration;
                });
            }
            TryPlayHitSound ();
        }

        protected override void Bomb (Vector3 center, float? exploseRangeArgs = null) {
            // A null argument falls back to weaponAttr.exploseRange.
            float exploseRange       = exploseRangeArgs == null ? weaponAttr.exploseRange : (float)exploseRangeArgs;
            
            int   num      =  Physics.OverlapSphereNonAlloc (center, exploseRange, colliders, bulletLayerMask);
            var   hitNum   = 0;
            var   dist     = new List<Unit> ();
            for (int i = 0; i < num && i < colliders.Length; i++) {
                var collider = colliders[i];
                // Colliders are mapped to their parent Unit and deduplicated, so a unit with
                // several colliders in the sphere is damaged only once per blast.
                var enemy    = collider.GetComponentInParent<Unit> ();
                if (enemy == null || dist.Contains (enemy)) {
                    continue;
                }

                if (!Util.HasTag (enemy.unitTag, targetTag)) {
                    continue;
                }

                dist.Add (enemy);
                hitNum++;
            }

            foreach (var enemy in dist) {
                DamageTarget (enemy.UnitId);
            }
        }
    }
}
