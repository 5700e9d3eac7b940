/*
 * Builds a bouncing laser chain from the muzzle to the current target and on to further units. It
 * damages every unit in the chain once, then keeps the beams drawn until fireDuration ends.
 * StartSetLayer grows the chain breadth-first through the laserConnectors queue. AddLaser records
 * each beam in lasers and its end unit in targets. Fire only repositions and shows the pooled
 * beams each frame, and StopFire returns them to the pool and empties both lists.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle {
    public class SatelliteRefractionWeapon : LaserWeapon {
        private bool first        = true;
        public float firstFireCd = 5;
        /* 弹射队列 */
        private Queue<LaserConnector> laserConnectors = new();
        private SatelliteAircraftBehavior aircraftBehavior;

        protected override void Awake() {
            base.Awake();
            aircraftBehavior = host.GetComponent<SatelliteAircraftBehavior>();
        }

        protected override void OnEnable() {
            base.OnEnable();
            first = true;
        }

        public override bool CanFire() {
            return base.CanFire() && Spawner.Instance.IsNotEditMode();
        }

        public override bool IsStateValid() {
            if (first)
            {
                return Time.time - lastFireTime >= firstFireCd;
            }

            return base.IsStateValid();
        }

        protected override void StartSetLayer() {
            // Raised here and cleared in StopFire.
            aircraftBehavior.isAnotherMove = true;
            first = false;
            // 弹射次数
            var refraction = ((SatelliteRefractionWeaponAttr)weaponAttr).refractionCount;

            lasers.Clear();
            targets.Clear();
            laserConnectors.Clear();

            // Depth 0 marks the direct target, and each bounce adds one.
            var start = new LaserConnector {
                position = outters[0].transform.position
            };
            var end = new LaserConnector {
                unitId = target,
                depth = 0
            };

            AddLaser (start, end, true);
            laserConnectors.Enqueue (end);
            while (laserConnectors.Count > 0)
            {
                start = laserConnectors.Dequeue ();
                // This loop body runs once per dequeued connector, so each chain link looks for a
                // single next unit.
                for (int i = 1, u = 0; u < i; u++)
                {
                    // FindUnit searches within bounceRange of the previous link's position and is
                    // given the targets list gathered so far.
                    var next = UnitMgr.Instance.FindUnit (targetTeam, targetTag, targetRule,
                                                          bounceRange, start.GetPosition (),
                                                          targets);
                    if (next == null)
                        continue;

                    var nextDepth = start.depth + 1;

                    end = new LaserConnector
                    {
                        unitId = next,
                        depth = nextDepth
                    };

                    AddLaser(start, end, false);

                    //达到层数后就不再加入队列
                    if (nextDepth < refraction)
                    {
                        laserConnectors.Enqueue(end);
                    }
                }
            }

            // Damage is dealt once here for the whole chain; Fire only draws.
            for (var i = 0; i < targets.Count; i++) {
                var target = targets[i];
                if (target != null && !target.IsDead) {
                    DamageTarget (target);
                    // 打击光效
                    EzPool.TrySpawn (Impact, target.unit.transform.position, null, false);
                }
            }

            lastFireTime = Time.time;
            weaponAttr.ammo = 0;
        }

        protected override void AddLaser (LaserConnector start, LaserConnector end, bool first) {
            var laser = new Laser {
                start = start,
                end = end
            };
            lasers.Add (laser);

            // The direct beam uses bullet, and every bounce uses bullet2.
            var bulletRes = bullet;
            if (!first)
            {
                bulletRes = bullet2;
            }

            // The pooled beam is spawned inactive and shown by Fire. bulletPsr stays null until
            // this callback runs, which is why Fire and StopFire check it.
            EzPool.TrySpawn(bulletRes, Vector3.zero, (o) => {
                    o.SetActive (false);
                    laser.bulletPsr = o.GetComponent<ParticleSystemRenderer> ();
                });

            start.GetPosition ();
            end.GetPosition ();

            targets.Add (end.unitId);
        }

        public override void Fire() {
            foreach (var laser in lasers) {
                // Positions are read every frame so the beams follow moving units.
                var startPos = laser.start.GetPosition ();
                var endPos   = laser.end.GetPosition ();
                if (laser.bulletPsr != null)
                {
                    laser.bulletPsr.gameObject.SetActive (true);

                    laser.bulletPsr.lengthScale =  Vector3.Distance (startPos, endPos);
                    laser.bulletPsr.transform.position = startPos;
                    laser.bulletPsr.transform.LookAt (laser.end.GetPosition ());
                }
            }
            if (Time.time - lastStartFireTime >= fireDuration) {
                StopFire ();
            }
        }

        public override void StopFire()
        {
            aircraftBehavior.isAnotherMove = false;
            isFiring = false;
            foreach (var laser in lasers)
            {
                if(laser.bulletPsr != null)
                    EzPool.Despawn(laser.bulletPsr.gameObject);
            }

            lasers.Clear();
            targets.Clear();
        }
    }
}
