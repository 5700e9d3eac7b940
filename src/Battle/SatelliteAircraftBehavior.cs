/*
 * Satellite aircraft: each unpaused, unstunned frame it steers toward moveTargetVariable, then
 * runs weapon handling, and runs patrol only when weapon handling returns false. Weapon choice
 * starts at a random index, and picking a weapon that has a target redirects the flight toward
 * that target at the current height. Fire handling branches on weapon type and hands control back
 * to patrol after four seconds. isAnotherMove lets other code take over movement, skipping both
 * steering and patrol.
 */
using Animancer;
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
    public class SatelliteAircraftBehavior : BaseBehavior
    {
        /// <summary>
        /// Degrees per second, used by RotateTowards.
        /// </summary>
        public float rotateSpeed = 80.0f;
        public float initMoveSpeed = 10.0f;
        /// <summary>
        /// Runtime speed, not serialized; Awake sets it from initMoveSpeed.
        /// </summary>
        [System.NonSerialized]
        public float moveSpeed;
        Transform plane;
        public Vector3? moveTargetVariable = null;
        Weapon curWeapon;
        float time;
        float flyHeight;

        [System.NonSerialized]
        public bool isAnotherMove = false;

        public override void Awake()
        {
            base.Awake();
            host = this.GetComponent<Unit>();
            plane = this.gameObject.GetComponentInChildren<NamedAnimancerComponent>().transform;
            moveSpeed = this.initMoveSpeed;
            attr = this.GetComponent<Attr>();
        }

        void OnEnable()
        {
            // Random.Range with int arguments returns 7 to 12; the upper bound 13 is excluded.
            flyHeight = UnityEngine.Random.Range(7, 13);
            time = Time.time;
        }

        void Update()
        {
            if (Pause())
            {
                return;
            }

            if (isPause)
            {
                return;
            }            

            if(UpdateStun())
            {
                return;
            }
            UpdateAircraftMove();

            if (UpdateAircraftFire())
            {
                return;
            }

            UpdateAircraftPatrol();            
        }

        public bool UpdateAircraftMove()
        {
            if (this.isAnotherMove)
                return true;

            // With no target set, the aircraft heads toward the world origin.
            Vector3 moveTarget = this.moveTargetVariable ?? Vector3.zero;
            // Enemies fly faster while Spawner is provoking: moveSpeed 10 with
            // EnemyMoveIncreaseReate 0.5 gives 15.
            float mSpeed = (Spawner.Instance.isProvoking && host.unitTeam == UnitTeam.Enemy) ? moveSpeed * (1.0f + Spawner.Instance.EnemyMoveIncreaseReate) : moveSpeed;
            // The turn is capped at rotateSpeed degrees per second and movement always follows the
            // current forward, so the aircraft flies curved paths instead of snapping toward the
            // target.
            Quaternion toRotation = Quaternion.LookRotation(moveTarget - transform.position);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, toRotation, rotateSpeed * Time.deltaTime);
            transform.position += transform.forward * mSpeed * Time.deltaTime;
            return true;
        }

        /// <summary>
        /// Returns false when no weapon is held, or when more than four seconds have passed since
        /// time, so Update falls through to patrol; otherwise returns true.
        /// </summary>
        public bool UpdateAircraftFire()
        {
            if (curWeapon == null)
            {
                int start = UnityEngine.Random.Range(0, host.weapons.Length);
                for (int i = 0; i < host.weapons.Length; ++i)
                {
                    int w = (start + i) % host.weapons.Length;
                    Weapon weapon = host.weapons[w];
                    // Disabled weapons are skipped here as well as ones that cannot fire.
                    if (weapon.CanFire() && weapon.enabled)
                    {
                        curWeapon = weapon;
                        if (curWeapon.target != null)
                        {
                            Vector3 newTarget = curWeapon.target.unit.transform.position;
                            this.moveTargetVariable = new Vector3(newTarget.x, transform.position.y, newTarget.z);
                        }
                        break;
                    }
                }
            }

            // SatelliteRefractionWeapon uses the aim-then-fire cycle and returns before the
            // four-second limit below.
            if (curWeapon is SatelliteRefractionWeapon)
            {
                if(curWeapon.isFiring)
                {
                    curWeapon.Fire();
                    return true;
                }
                if (!curWeapon.CanFire())
                {
                    curWeapon = null;
                    return true;
                }
                //开始开火
                if (!curWeapon.isFiring && curWeapon.Aim())
                {
                    curWeapon.StartFire();
                }
                return true;
            }

            if (curWeapon == null)
            {
                // time marks the start of the current attempt and is reset whenever no weapon is
                // held, so the four-second count starts from when a weapon is picked.
                time = Time.time;
                return false;
            }

            if (!curWeapon.CanFire() && !curWeapon.isFiring)
            {
                time = Time.time;
                curWeapon = null;
                return true;
            }

            // After more than 4 seconds, time restarts and false lets patrol run, while curWeapon
            // is kept.
            if (Time.time - time > 4)
            {
                time = Time.time;
                return false;
            }

            // Sweep-ray weapons are started if not yet firing, then Fire is called each frame
            // while both CanFire and isFiring hold.
            if ((curWeapon is SatelliteSweepRayDamageWeapon || curWeapon is SatelliteSweepRayStunWeapon))
            {
                if (!curWeapon.isFiring)
                {
                    curWeapon.StartFire();
                }
                if (curWeapon.CanFire() && curWeapon.isFiring)
                {
                    curWeapon.Fire();
                    return true;
                }
                return true;
            }

            // For other weapon types, Fire is called once to begin a shot; while isFiring holds,
            // only SatelliteRayNormalWeapon gets further Fire calls. With a target this also
            // requires CanFire; without a target, Fire is called regardless.
            if (curWeapon.target != null) //target不为空
            {
                if (curWeapon.CanFire())
                {
                    if(curWeapon is SatelliteRayNormalWeapon && curWeapon.isFiring)
                    {
                        curWeapon.Fire();
                        return true;
                    }
                    if (curWeapon.isFiring)
                        return true;

                    curWeapon.Fire();

                    // The listed buff, stun and burn weapons fire without playing the weapon's
                    // animation.
                    if (!(curWeapon is SatelliteMainTowerBuffWeapon || curWeapon is SatelliteHeroBuffWeapon || curWeapon is SatelliteStunEnemyWeapon || curWeapon is SatelliteBurnEnemyWeapon))
                        anim.TryPlay(curWeapon.animName);                   
                }
            }
            else //target为空
            {
                if (curWeapon is SatelliteRayNormalWeapon && curWeapon.isFiring)
                {
                    curWeapon.Fire();
                    return true;
                }
                if (curWeapon.isFiring)
                    return true;

                curWeapon.Fire();

                if (!(curWeapon is SatelliteMainTowerBuffWeapon || curWeapon is SatelliteHeroBuffWeapon || curWeapon is SatelliteStunEnemyWeapon || curWeapon is SatelliteBurnEnemyWeapon))
                    anim.TryPlay(curWeapon.animName);
            }
            return true;
        }

        /// <summary>
        /// Picks a point at flyHeight at a random distance of about 14.1 to 21.2 (the hypotenuse of
        /// two values from 10 to 15). Its bearing is the aircraft's current bearing around the
        /// origin plus 90 to 270 degrees. From (10, y, 0) the bearing is 0, so the new point always
        /// has x of 0 or less.
        /// </summary>
        private void ResetTargetPosition()
        {
            // 生成匀速直线位移
            float a1 = UnityEngine.Random.Range(10.0f, 15.0f);
            float b1 = UnityEngine.Random.Range(10.0f, 15.0f);
            float r = Mathf.Sqrt(a1 * a1 + b1 * b1);

            float sita = UnityEngine.Random.Range(Mathf.PI / 2, Mathf.PI * 3 / 2);
            var pos = this.transform.position;
            sita += Mathf.Atan2(pos.z, pos.x);
            this.moveTargetVariable = new Vector3(r * Mathf.Cos(sita), flyHeight, r * Mathf.Sin(sita));
        }

        /// <summary>
        /// Returns false only when the first weapon still has ammo and the aircraft is within 5
        /// units of its point; otherwise true.
        /// </summary>
        public bool UpdateAircraftPatrol()
        {
            if (this.isAnotherMove)
                return true;

            // While weapons[0] can fire, a fresh point is drawn on every frame this runs.
            if (host.weapons[0].CanFire())
            {
                ResetTargetPosition();
            }
            if (moveTargetVariable == null)
            {
                //计算新的目标位置
                ResetTargetPosition();
            }

            float v1 = Vector3.Magnitude(transform.position - moveTargetVariable.Value);
            if (this.GetComponent<Unit>().weapons[0].weaponAttr.ammo > 0 && v1 <= 5.0f)
            {
                return false;
            }

            // Within 6 units (and not stopped by the ammo check above), a new point is drawn so
            // the aircraft keeps moving between random points.
            if (v1 <= 6.0f)
            {
                ResetTargetPosition();
            }
            return true;
        }
    }
}
