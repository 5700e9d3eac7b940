/*
 * Runs a flying enemy in three steps each frame: steering toward a destination, choosing and
 * firing weapons, and refreshing the patrol point. moveTargetVariable is the shared destination
 * that ResetTargetPosition sets. stopFly is set when a weapon is about to fire and freezes flight
 * until the next reset. curWeapon carries over between frames until it loses its target. Only the
 * plane child is tilted for banking and pitch, while the root transform does the flying.
 */
using Animancer;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// A flier that wanders to random points around the map's centre, fires when it can, and picks a new
    /// patrol point after flyTime.
    /// </summary>
    public class CrowBehavior:BaseBehavior
    {
        public float rotateSpeed = 40;//移动时的转身速度
        public float moveSpeed = 2; //移动速度
        public float initMoveSpeed = 2;//初始移动速度

        public float flyTime = 12;//飞行多少秒后执行巡逻逻辑

        private Transform plane; //飞机的平面
        private bool showTarget = false;
        private GameObject targetGo;
        private bool stopFly;
        private Vector3? moveTargetVariable = null;//目的地
        private Weapon curWeapon;
        private float time;
        private float flyHeight;//飞行高度
        bool right;//巡逻方向，true右,false左

        public float lastPatrolTime; //飞机上次巡逻的开始时间
        void Update()
        {
            if (Pause())
            {
                return;
            }
            if (isPause)
                return;
            if (UpdateStun())
                return;
            UpdateHelicopterMove();
            // A weapon engagement ends the frame here, so patrolling does not run during an
            // attack.
            if (UpdateHelicopterFire())
                return;
            UpdateCrowPatrol();
        }
        public override void Awake()
        {
            base.Awake();

            if (showTarget)
            {
                targetGo = GameObject.CreatePrimitive(PrimitiveType.Sphere);
            }
            plane = gameObject.GetComponentInChildren<NamedAnimancerComponent>().transform;
            stopFly = false;
        }
        void OnEnable()
        {
            initMoveSpeed = moveSpeed;
            stopFly = false;
            moveTargetVariable = null;
            // Integer Random.Range excludes the maximum, so the cruise height is 6 to 9. right is
            // a coin flip that stays fixed until the next enable.
            flyHeight = Random.Range(6, 10);
            right = Random.Range(0, 2) == 0;
            ResetTargetPosition();
        }

        public bool UpdateHelicopterMove()
        {
            if (stopFly)
                return false;
            if (!moveTargetVariable.HasValue)
                return false;
            var target = moveTargetVariable.Value;
            if (targetGo != null)
            {
                targetGo.transform.position = target;
            }
            float distance = Vector3.Distance(transform.position, target);
            var q = Quaternion.LookRotation(target - transform.position);
            // The craft turns at rotateSpeed degrees per second and always moves along its nose.
            // It therefore arcs toward the target rather than sliding straight to it, and nothing
            // stops it on arrival.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, q, rotateSpeed * Time.deltaTime);
            float speed = Spawner.Instance.isProvoking && host.unitTeam == UnitTeam.Enemy ? moveSpeed * (1 + Spawner.Instance.EnemyMoveIncreaseReate) : moveSpeed;
            transform.position += transform.forward * (speed * Time.deltaTime);
            var tardir = (target - transform.position).normalized;
            float angle1 = Vector3.Angle(new Vector3(transform.forward.x, 0, transform.forward.z), new Vector3(tardir.x, 0, tardir.z));
            float rate = 1;
            float euler1 = 0, euler2 = 0;
            // Banking works like this: being more than 5 degrees off course rolls the plane 45
            // degrees, and a target farther than 7 units pitches it 10 degrees. Either one raises
            // the blend rate to 3. With neither, the plane slowly eases back to level.
            if (angle1 > 5)
            {
                rate = 3f;
                euler1 = 45;
            }
            if (distance > 7)
            {
                rate = 3f;
                euler2 = 10;
            }

            var localDir = transform.InverseTransformVector(tardir);
            // A target on the local right (positive x) flips the roll to −45.
            if (localDir.x > 0)
            {
                euler1 *= -1;
            }
            plane.localRotation = Quaternion.Slerp(plane.localRotation, Quaternion.Euler( euler2, 0, euler1), rate * Time.deltaTime);
            return true;
        }

        public bool UpdateHelicopterFire()
        {
            if (curWeapon == null)
            {
                // No weapon is picked while there is no destination or while the craft is more
                // than 0.2 below its cruise height, so it climbs before attacking.
                if (!moveTargetVariable.HasValue || transform.position.y < moveTargetVariable.Value.y - 0.2f)
                {
                    return false;
                }
                // The scan starts at a random index and wraps around. With three weapons and s =
                // 2, the order is 2, 0, 1.
                var s = Random.Range(0, host.weapons.Length);
                for (int i = 0; i < host.weapons.Length; i++)
                {
                    var index = (s + i) % host.weapons.Length;
                    var w = host.weapons[index];
                    if (w.CanFire())
                    {
                        curWeapon = w;
                        break;
                    }
                }
            }

            if (curWeapon == null)
            {
                return false;
            }
            else
            {
                if (curWeapon.isFiring)
                {
                    plane.localRotation = Quaternion.identity;
                    curWeapon.Fire();
                    return true;
                }
                if (!curWeapon.CanFire())
                {
                    // A weapon that cannot fire yet but still has a target is swapped for another
                    // ready weapon if one exists. Otherwise it is kept and the frame is still
                    // claimed, so patrol waits.
                    if (!curWeapon.CheckTarget())
                    {
                        curWeapon = null;
                    }
                    else
                    {
                        var s = Random.Range(0, host.weapons.Length);
                        for (int i = 0; i < host.weapons.Length; i++)
                        {
                            var index = (s + i) % host.weapons.Length;
                            var w = host.weapons[index];
                            if (w.CanFire())
                            {
                                curWeapon = w;
                                break;
                            }
                        }
                    }
                    return true;
                }
                // Flight halts here and stays halted until ResetTargetPosition clears stopFly.
                stopFly = true;
                if (curWeapon.Aim())
                {
                    curWeapon.StartFire();
                }
            }
            return true;
        }
        /// <summary>
        /// 设置飞机的目标位置，普通位置
        /// </summary>
        private void ResetTargetPosition()
        {
            lastPatrolTime = Time.time;
            moveTargetVariable = GetRandomPosition();
            stopFly = false;
        }

        private Vector3 GetRandomPosition()
        {

            // a and b in 5 to 10 give a radius c between about 7.07 and 14.14 around the origin.
            float a = Random.Range(5f, 10f);
            float b = Random.Range(5f, 10f);
            float c = Mathf.Sqrt(a * a + b * b);
            int ranR = Random.Range(0, 100);
            float angle = 0;
            // ranR runs 0 to 99, so 81 in 100 draws use the quarter on the patrol side (a negative
            // offset when right, a positive one when left). The rest fall in the opposite half.
            if (ranR <= 80)
            {
                if (right)
                {
                    angle = Random.Range(-Mathf.PI / 2, 0);
                }
                else
                {
                    angle = Random.Range(0, Mathf.PI / 2);
                }
            }
            else
            {
                angle = Random.Range(Mathf.PI / 2, 3f * Mathf.PI / 2);
            }
            var p = transform.position;
            // The angle is measured from the craft's bearing around the origin, so points circle
            // the origin on the craft's side.
            angle += Mathf.Atan2(p.z, p.x);
            return new Vector3(c * Mathf.Cos(angle), flyHeight, c * Mathf.Sin(angle));
        }
        /// <summary>
        /// 飞机巡逻
        /// </summary>
        /// <returns>在巡逻中，false没有</returns>
        public bool UpdateCrowPatrol()
        {
            var w = host.weapons[0];
            // While the primary weapon has a live target beyond its range, the patrol point is not
            // refreshed.
            if ((w.target != null && !w.target.IsDead) && w.weaponAttr.range < Vector2.Distance(Util.ToVector2(host.transform.position), Util.ToVector2(w.target.unit.transform.position)))
                return false;

            if (Time.time - lastPatrolTime < flyTime)
                return false;

            // Every flyTime seconds a fresh point is chosen, which also clears stopFly. If the
            // weapon has no target, cannot fire, and the new point is within 3 units of the craft,
            // one more point is drawn.
            ResetTargetPosition();
            if (w.CheckTarget())
            {
                return false;
            }
            var distance = Vector3.Magnitude(transform.position - moveTargetVariable.Value);
            if (w.CanFire() && distance <= 3)
            {
                return false;
            }
            if (distance <= 3)
                ResetTargetPosition();
            return true;
        }
    }

}
