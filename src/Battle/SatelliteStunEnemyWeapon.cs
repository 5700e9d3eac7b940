/*
 * Picks the densest enemy cluster, stuns nearby ground units, flies the host over that point and
 * pulls the stunned units up beneath it for duration before releasing them. Fire selects the units
 * and records their starting positions in two parallel lists, then sets isFlying. Update moves and
 * turns the host each frame until it is horizontally within 0.1 of endPos. Arrival starts the
 * hold: units are stunned again and tweened toward the host. After duration, a coroutine ends the
 * firing, restarts the cooldown and tweens every remaining unit back to its recorded position.
 */
using System.Collections.Generic;
using Animancer;
using DG.Tweening;
using UnityEngine;

namespace Battle {
    public class SatelliteStunEnemyWeapon : Weapon
    {
        public float firstFireCd = 5;
        private bool first        = true;
        private Vector3 densityPoint;
        [Tooltip("统计范围")]
        public float radius = 30f;
        [Tooltip("敌人与敌人之间的范围")]
        public float enemyBetweenRadius = 3f;
        /// <summary>
        /// Copied from SatelliteAircraftBehavior in Awake, so later changes there are not picked
        /// up.
        /// </summary>
        private float                  rotateSpeed              = 1f;
        private float                  moveSpeed                = 1f;
        private List<Unit>             stunEnemies = new();
        private List<Vector3>          stunEnemiesInitPos = new();
        private SatelliteAircraftBehavior aircraftBehavior;
        private Vector3 endPos;
        public GameObject satelliteGo;
        private bool isFlying;

        public override bool Aim() {
            return true;
        }

        public override bool Aim(Vector3 targetVector) {
            return true;
        }

        protected override void Awake() {
            base.Awake();
            aircraftBehavior = host.GetComponent<SatelliteAircraftBehavior>();
            rotateSpeed = aircraftBehavior.rotateSpeed;
            moveSpeed = aircraftBehavior.moveSpeed;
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
                return Time.time - lastFireTime >= firstFireCd && mostSerriedEnemy != null;
            }
            // Later shots wait fireRate / attr.speed seconds after lastFireTime, which is set when
            // the hold ends.
            return Time.time - lastFireTime >= weaponAttr.fireRate / attr.speed && mostSerriedEnemy != null;
        }

        public override void Fire() {
            first = false;
            // lastStartFireTime is set on arrival, so a new flight waits duration after the
            // previous hold began, and never starts while isFiring.
            if (Time.time - lastStartFireTime >= weaponAttr.duration && !isFiring) {
                stunEnemies.Clear();
                stunEnemiesInitPos.Clear();
                var mostSerriedEnemy = UnitMgr.Instance.MostSerriedEnemy (host, radius, enemyBetweenRadius);
                if (mostSerriedEnemy == null) {
                    StopFire ();
                    // When no cluster is found, the cooldown restarts so the search is not retried
                    // at once.
                    lastFireTime               =  Time.time;
                    return ;
                }
                
                densityPoint = mostSerriedEnemy.transform.position;
                // The host flies to a fixed height of 8.5 above the cluster unit.
                endPos = new Vector3(densityPoint.x, 8.5f, densityPoint.z);
                var enemies = UnitMgr.Instance.enemies;
                if (Spawner.Instance.IsPvp && targetTeam == UnitTeam.Friend)
                {
                    enemies = UnitMgr.Instance.friends;
                }
                foreach (var enemy in enemies)
                {
                    if(enemy == null || enemy.UnitId.IsDead || Util.HasTag(enemy.unitTag, UnitTag.Air))
                        continue;
                    var enemyPos = enemy.transform.position;
                    // Units within weaponAttr.range of the cluster unit, measured between
                    // Util.ToVector2 projections, are stunned at once. Air units and dead entries
                    // are skipped.
                    if (Vector2.Distance(Util.ToVector2(densityPoint), Util.ToVector2(enemy.transform.position)) <
                        weaponAttr.range)
                    {
                        stunEnemies.Add(enemy);
                        // Positions are added in step with stunEnemies, so the same index later
                        // finds each unit's start point.
                        stunEnemiesInitPos.Add(enemyPos);
                        enemy.RequireComponent<BuffMgr>().AddBuff(new BuffArgs
                        {
                            type = BuffType.Stun,
                            duration = weaponAttr.duration
                        });
                    }
                }

                aircraftBehavior.isAnotherMove = true;
                isFlying = true;
                isFiring = true;
            }
        }

        private void Update()
        {
            if (isFlying)
            {
                var targetRot = Quaternion.LookRotation(endPos - host.transform.position);
                host.transform.rotation =
                    Quaternion.RotateTowards(host.transform.rotation, targetRot, rotateSpeed * Time.deltaTime);
                host.transform.position =
                    Vector3.MoveTowards(host.transform.position, endPos, Time.deltaTime * moveSpeed*2);
                // Arrival is judged only horizontally, so the host may still be off the 8.5 height
                // when the hold starts.
                if (Vector2.Distance(Util.ToVector2(endPos), Util.ToVector2(host.transform.position)) <= 0.1f)
                {
                    isFlying = false;
                    lastStartFireTime = Time.time;
                    satelliteGo.transform.rotation = Quaternion.identity;
                    if (anim != null)
                    {
                        anim.TryPlay(animName);
                    }
                    // A second stun of duration starts with the pull, covering the whole hold even
                    // if the first stun ran down during the flight.
                    foreach (var enemy in stunEnemies)
                    {
                        if(enemy == null || enemy.UnitId.IsDead || Util.HasTag(enemy.unitTag, UnitTag.Air))
                            continue;
                        var enemyPos = enemy.transform.position;
                        enemy.RequireComponent<BuffMgr>().AddBuff(new BuffArgs
                        {
                            type = BuffType.Stun,
                            duration = weaponAttr.duration
                        });
                        var lookAt = host.transform.position;
                        // Each unit is pulled toward a point 2 below the host over the full
                        // duration.
                        lookAt.y = host.transform.position.y - 2;
                        enemy.transform.DOMove(lookAt, weaponAttr.duration);
                    }

                    Util.RunCoroutine(this, weaponAttr.duration, () =>
                    {
                        aircraftBehavior.isAnotherMove = false;
                        isFlying = false;
                        StopFire();
                        lastFireTime = Time.time;
                        // Indexes stay paired with stunEnemiesInitPos, because skipped units are
                        // not removed from either list before this loop.
                        for (int i = 0; i < stunEnemies.Count; i++)
                        {
                            var enemy = stunEnemies[i];
                            if(enemy == null || enemy.UnitId.IsDead || Util.HasTag(enemy.unitTag, UnitTag.Air))
                                continue;
                            // DOKill(true) completes the pull tween first, so each unit jumps to
                            // its end point and then moves back to its start over one second.
                            enemy.transform.DOKill(true);
                            enemy.transform.DOMove(stunEnemiesInitPos[i], 1f);
                        }
                        stunEnemies.Clear();
                        stunEnemiesInitPos.Clear();
                    });   
                    
                }
                
            }
            
        }
    }
}
