/*
 * Satellite orbit: while satelliteBattleCount is non-zero, each unpaused, unstunned frame it moves
 * onto its target point, then refreshes that point on a circle around initPosition, then runs
 * weapon handling. Satellites with different satelliteIndex values are spread evenly around the
 * circle, and the circle's radius grows from 0 toward radius by 0.1 per refresh. Weapon choice is
 * throttled to once every checkDt seconds and waits until the satellite has reached its target
 * height. The animated child plane is tilted to bank and levelled while firing.
 */
using Animancer;
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
    public class SatelliteBehavior : BaseBehavior
    {
        public float moveSpeed = 2.0f;
        public Vector3 initPosition = Vector3.zero;
        Transform plane;
        [System.NonSerialized]
        public bool stopFly; //战斗设置码平不再随机飞行
        Vector3? moveTargetVariable;
        Weapon curWeapon;
        float time;
        float elapsedTime;
        public float checkDt = 0.1f;
        float nextCheckTime;
        public float radius = 5;
        float initRadius;
        public int satelliteIndex;

        public int satelliteBattleCount;  // 战斗中的卫星数目
        float initMoveSpeed;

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

            if (UpdateStun())
            {
                return;
            }

            // Returning here also means Update never reaches GetCirclrMovePos, which divides by
            // satelliteBattleCount, while the count is zero.
            if(satelliteBattleCount == 0)
            {
                return;
            }

            UpdateSatelliteMove();

            UpdateSatellitePatrol();

            UpdateSatelliteFire();
        }

        public override void Awake()
        {
            base.Awake();
            plane = this.gameObject.GetComponentInChildren<NamedAnimancerComponent>().transform;
            stopFly = false;
        }

        void OnEnable()
        {
            stopFly = false;
            this.moveTargetVariable = null;
            // initMoveSpeed captures moveSpeed on every enable, and initRadius restarts at 0 so
            // the orbit grows out from the centre again.
            initMoveSpeed = this.moveSpeed; 
            initRadius = 0;
            elapsedTime = 0;
        }

        public bool UpdateSatelliteMove()
        {
            if (stopFly)
            {
                return false;
            }
            if(!moveTargetVariable.HasValue)
            {
                return false;
            }

            Vector3 moveTarget = this.moveTargetVariable.Value;

            // dist is measured before the move, so it reflects how far the target advanced since
            // the last frame; above 7, the plane pitches 10 degrees and eases faster.
            float dist = Vector3.Distance(transform.position, moveTarget);
            transform.LookAt(moveTarget);
            // The satellite jumps straight onto the target each frame; the motion looks smooth
            // because the target only advances a small step along the circle.
            transform.position = moveTarget;
          

            Vector3 dir = (moveTarget - transform.position).normalized;
            float ang = Vector3.Angle(new Vector3(transform.forward.x, 0, transform.forward.z), new Vector3(dir.x, 0, dir.z));
            // 根据卫星移动方向矫正飞机朝向
            float angleUnit = 0;
            float angleFactor = 1;
            float heightAngle = 0;
            if (ang > 5)
            {
                angleFactor = 3;
                angleUnit = 45;
            }

            if(dist > 7)
            {
                angleFactor = 3;
                heightAngle = 10;
            }

            if (transform.InverseTransformVector(dir).x > 0)
                angleUnit *= -1;
            var rotation = Quaternion.Euler(heightAngle, 0, angleUnit);
            // Slerp by angleFactor*deltaTime eases the tilt: a factor of 3 at 0.02 seconds covers
            // 6% of the remaining rotation per frame.
            plane.localRotation = Quaternion.Slerp(plane.localRotation, rotation, angleFactor * Time.deltaTime);
            return true;
        }

        public bool UpdateSatelliteFire()
        {
            // Outside battle, nothing is fired.
            if (!Spawner.Instance.IsNotEditMode())
            {
                //不在战斗中
                return false;
            }
            if (curWeapon == null && Time.time >= this.nextCheckTime)
            {
                nextCheckTime = Time.time + checkDt;
                // Selection is skipped while no target is set or the satellite is more than 0.2
                // below the target height; nextCheckTime has already advanced, so the next try
                // comes checkDt later.
                if(!moveTargetVariable.HasValue || this.transform.position.y <= moveTargetVariable.Value.y - 0.2f)
                {
                    return false;
                }
                int start = UnityEngine.Random.Range(0, host.weapons.Length);
                for (int i = 0; i < host.weapons.Length; ++i)
                {
                    int w = (start + i) % host.weapons.Length;
                    Weapon weapon = host.weapons[w];
                    if (weapon.CanFire())
                    {
                        curWeapon = weapon;
                        break;
                    }
                }
            }

            if (curWeapon == null)
            {
                return false;
            }

            if (curWeapon.isFiring)
            {
                // Banking is cleared while firing so the model stays level.
                this.plane.localRotation = Quaternion.identity;
                curWeapon.Fire();
                return true;
            }

            //检查目标是否失效 
            if (!curWeapon.CanFire())
            {

                //如果target死了
                if(!curWeapon.CheckTarget())
                {
                    curWeapon = null;
                }
                else
                {
                    // When the target is still valid but this weapon cannot fire, another fireable
                    // weapon is searched from a random start; if none is found, curWeapon stays as
                    // it was.
                    int start = UnityEngine.Random.Range(0, host.weapons.Length);
                    for (int i = 0; i < host.weapons.Length; ++i)
                    {
                        int w = (start + i) % host.weapons.Length;
                        Weapon weapon = host.weapons[w];
                        if (weapon.CanFire())
                        {
                            curWeapon = weapon;
                            break;
                        }
                    }
                }

                return true;
            }

            //开始开火
            if (!curWeapon.isFiring && curWeapon.Aim())
            {
                curWeapon.StartFire();
            }
            return true;
        }

        private void ResetTargetPosition()
        {
            this.moveTargetVariable = GetCirclrMovePos();
        }

        /// <summary>
        /// The base angle uses integer arithmetic: index 1 of 3 gives 120 degrees, index 1 of 7
        /// gives 51. moveSpeed is then added in radians per second, so with moveSpeed 2 and
        /// elapsedTime 1, angleA = 2.094 + 2 = 4.094. The height is fixed at 9.
        /// </summary>
        private Vector3 GetCirclrMovePos()
        {
            // The radius grows by 0.1 per call, so growing from 0 to 5 takes about 50 refreshes.
            if(this.initRadius < this.radius)
            {
                this.initRadius += 0.1f;
            }

            // elapsedTime advances only when a new point is computed, so orbit speed follows how
            // often this runs.
            this.elapsedTime += Time.deltaTime;
            float angle = this.satelliteIndex * 360 / this.satelliteBattleCount;
            float angleA = Mathf.PI / 180 * angle + this.moveSpeed * elapsedTime;
            float a = this.initRadius * Mathf.Cos(angleA);
            float b = this.initRadius * Mathf.Sin(angleA);

            return new Vector3(this.initPosition.x + a, 9, this.initPosition.z + b);
        }

        /// <summary>
        /// Because UpdateSatelliteMove places the satellite on its target just before this runs,
        /// the 3-unit check normally passes and a new point is computed every frame. Returns false
        /// while the first weapon has ammo left, true otherwise.
        /// </summary>
        public bool UpdateSatellitePatrol()
        {
            // stopFly is cleared here on every call, after UpdateSatelliteMove has already read it
            // this frame.
            this.stopFly = false;
            if (moveTargetVariable == null)
            {
                ResetTargetPosition();
            }
            if (Vector3.Magnitude(transform.position - moveTargetVariable.Value) <= 3.0f)
            {
                ResetTargetPosition();
            }

            if (host.weapons[0].weaponAttr.ammo > 0)
            {
                return false;
            }

            return true;
        }
    }
}
