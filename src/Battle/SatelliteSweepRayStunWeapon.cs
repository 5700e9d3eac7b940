/*
 * Sweeps a beam across a target unit found within range of the host, and stuns the units it hits
 * instead of damaging them. CanFire stores the target that Fire and StartSweep later rely on.
 * StartSweep sets the sweep from the remaining ammo, then refills ammo to maxAmmo / sweepSpeed *
 * 2. StartFire and StopFire raise and clear the aircraft flag around the base behaviour.
 */
using UnityEngine;

namespace Battle {
    public class SatelliteSweepRayStunWeapon : RaySweepWeapon {
        private SatelliteAircraftBehavior aircraftBehavior;
        protected override void Awake()
        {
            base.Awake();
            aircraftBehavior = host.GetComponent<SatelliteAircraftBehavior>();
        }
        public override bool CanFire()
        {
            if (!IsStateValid())
            {
                return false;
            }
            target = UnitMgr.Instance.FindUnit(targetTeam, targetTag,
                                               targetRule, weaponAttr.range, host.transform.position, null);
            if (target != null) {
                return true;
            }

            return false;
        }

        public override bool IsStateValid()
        {
            return weaponAttr.ammo > 0;
        }

        public override void StartFire()
        {
            base.StartFire();
            aircraftBehavior.isAnotherMove = true;
        }

        public override void StopFire()
        {
            base.StopFire();
            aircraftBehavior.isAnotherMove = false;
        }

        public override bool Aim(Vector3 targetVector)
        {
            // The whole host turns toward the aim point, and since this always returns true,
            // aiming never fails.
            host.transform.LookAt(targetVector);
            return true;
        }

        public override void StartSweep()
        {
            if (anim != null)
            {
                anim.TryPlay(animName);
            }
            var pos = target.unit.transform.position;
            var tan = Vector3.Cross (pos, Vector3.up);    /* 切线方向 */
            // The width equals the ammo left, so 8 ammo puts the sweep ends 4 on either side of
            // the target. If the target's position is parallel to up, the tangent is zero and both
            // ends sit on the target.
            var radius              = weaponAttr.ammo / 2f;                    /* 扇形旋转半径 */
            var leftSweepPoint                = pos + tan.normalized * radius;
            // Ammo is then refilled to maxAmmo / sweepSpeed * 2, so maxAmmo 6 with sweepSpeed 2
            // gives 6.
            var rightSweepPoint               = pos - tan.normalized * radius;
            /* 左右扇形方向 */
            dir       = (rightSweepPoint - leftSweepPoint).normalized;
            /* 设置扫射点 */
            targetPos = leftSweepPoint;
            /* 清空范围内可扫射目标列表 */
            targets.Clear();
            /* 射击距离 */
            weaponAttr.ammo = weaponAttr.maxAmmo / sweepSpeed * 2f;
            
        }

        public override void Fire()
        {
            // A lost target empties ammo and starts a reload before the base Fire runs.
            if (target == null || target.IsDead) {
                weaponAttr.ammo = 0;
                StartReload ();
                StopFire ();
            }

            base.Fire();
        }

        public override void OnBulletHit(RaycastHit hit, Quaternion rotate, int bulletIndex)
        {
            var collider = hit.collider.gameObject;
            var unit = collider.GetComponent<Unit>();
            // Only units whose tag overlaps targetTag are stunned, for duration. BuffMgr is read
            // from the hit collider's own GameObject.
            if (unit != null && (unit.unitTag & targetTag) != UnitTag.None) {
                var targetBuffMgr = collider.GetComponent<BuffMgr>();
                targetBuffMgr.AddBuff(new BuffArgs
                {
                    type = BuffType.Stun,
                    duration = weaponAttr.duration
                });
            }
        }
        
    }
}
