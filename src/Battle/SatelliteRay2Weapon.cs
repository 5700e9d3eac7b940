/*
 * Dives the host toward the ground and, when it reaches its lowest height, stuns ground units
 * within DiffusionRange. Fire starts the dive once per firing session, tracked by fired, which
 * StartFire resets. Update then lowers the host each frame through the decrease field. A coroutine
 * ends the descent and releases the aircraft flag after duration, while Fire stops the weapon
 * after fireDuration. The landing check in Update runs once per dive, because isEndGround stays
 * set until the next Fire.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle {
    public class SatelliteRay2Weapon : Weapon
    {
        private bool fired;
        private SatelliteAircraftBehavior aircraftBehavior;
        private bool isStartFlyToGround;
        private bool isEndGround;
        public float firstFireCd = 5;
        private bool first        = true;
        [Tooltip("扩散范围")]
        public float DiffusionRange = 30f;
        private List<Unit> damageEnemies                = new();

        public override bool Aim() {
            return true;
        }

        public override bool Aim(Vector3 targetVector) {
            return true;
        }

        protected override void Awake() {
            base.Awake();
        }
       

        protected override void OnEnable() {
            base.OnEnable();
            first = true;
        }

        public override void StartFire() {
            base.StartFire();
            fired = false;
        }

        public override bool CanFire() {
            return IsStateValid() && Spawner.Instance.IsNotEditMode();
        }

        public override bool IsStateValid() {
            if (first) {
                return Time.time - lastFireTime >= firstFireCd;     
            }
            return base.IsStateValid();
        }

        public override void Fire()
        {
            first = false;
            // lastFireTime is refreshed on every Fire call, so the base cooldown counts from the
            // last frame of firing.
            lastFireTime = Time.time;
            damageEnemies.Clear();
            if (Time.time - lastStartFireTime >= fireActionTime && !fired)
            {
                // The descent starts from the host's current height.
                decrease = host.transform.position.y;
                if (host.TryGetComponent<SatelliteAircraftBehavior>(out var aircraftBehavior))
                {
                    this.aircraftBehavior = aircraftBehavior;
                    this.aircraftBehavior.isAnotherMove = true;
                }
                isStartFlyToGround = true;
                isEndGround = false;
                fired = true;
                var satelliteRay2WeaponAttr = (SatelliteRay2WeaponAttr)weaponAttr;
                // Whichever comes first, reaching the floor or the end of duration, stops the
                // lowering. The host is not raised back here.
                Util.RunCoroutine(this, satelliteRay2WeaponAttr.duration, () =>
                {
                    isStartFlyToGround = false;
                    aircraftBehavior.isAnotherMove = false;
                });
            }

            // Firing ends fireDuration after lastStartFireTime, independent of the dive.
            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }

        /// <summary>
        /// Current dive height. It starts at 8.5 until Fire copies the host's height into it.
        /// </summary>
        private float decrease                = 8.5f;
        private void Update()
        {
            if (isStartFlyToGround)
            {
                // Lowers 0.01 per frame, not per second, and clamps at 0.15. From 8.5 the host
                // reaches the floor after about 835 frames.
                if (decrease > 0 && !isEndGround)
                {
                    // 模拟飞船向地面靠近
                    decrease -= 0.01f;
                    // 最大降到0.15f高度
                    decrease = Mathf.Max(0.15f, decrease);
                    var pos = host.transform.position;
                    pos.y = decrease;    
                    host.transform.position = pos;
                }
            }
            // Runs once per dive, because isEndGround blocks repeats until the next Fire clears
            // it.
            if (decrease <= 0.15f && !isEndGround)
            {
                isEndGround = true;
                // 到达地面后对范围内的敌人施加眩晕
                var satelliteRay2WeaponAttr = (SatelliteRay2WeaponAttr)weaponAttr;
                // 获取半径范围内的敌人
                var enemies = UnitMgr.Instance.enemies;
                // In PvP, a weapon aimed at the friendly team reads the friends list instead.
                if (Spawner.Instance.IsPvp && targetTeam == UnitTeam.Friend)
                {
                    enemies = UnitMgr.Instance.friends;
                }
                // The stun is applied after a 0.5 delay and uses the host's position at that
                // moment. Air units and dead or null entries are skipped, and distance is measured
                // between the Util.ToVector2 projections.
                Util.RunCoroutine(this, 0.5f, () =>
                {
                    foreach (var enemy in enemies)
                    {
                        if(enemy == null || enemy.UnitId.IsDead || Util.HasTag(enemy.unitTag, UnitTag.Air))
                            continue;
                        // 钻地范围内的敌人
                        if (Vector2.Distance(Util.ToVector2(host.transform.position), Util.ToVector2(enemy.transform.position)) < DiffusionRange)
                        {
                            enemy.RequireComponent<BuffMgr>().AddBuff(new BuffArgs
                            {
                                type = BuffType.Stun,
                                duration = satelliteRay2WeaponAttr.duration
                            });
                        }
                    }   
                });
            }
        }
    }
}
