/*
 * Flies an aircraft unit toward a target point that it keeps re-picking around the world origin,
 * turning, advancing and banking each frame. Update stops early while the global pause, the
 * isPause flag or a stun holds. Otherwise UpdateAircraftMove always runs, and UpdateAircraftPatrol
 * runs only when UpdateAircraftFire returns false. The two share moveTargetVariable:
 * ResetTargetPosition writes it and UpdateAircraftMove steers toward it, using Vector3.zero until
 * it has been set. Yaw and pitch go on the unit's own transform, while roll is applied only to the
 * child model held in plane.
 */
using System;
using Animancer;
using UnityEngine;

namespace Battle
{
    public partial class AircraftBehavior : BaseBehavior
    {
        /// <summary>
        /// Set from initMoveSpeed in Awake, and scaled in UpdateAircraftMove while the spawner is
        /// provoking.
        /// </summary>
        [NonSerialized]
        public float moveSpeed;
        /// <summary>
        /// Transform of the child animation component; only its local roll is driven, so banking
        /// never changes the flight direction.
        /// </summary>
        private Transform plane;
        /// <summary>
        /// Turn cap in degrees per second, used as the RotateTowards step.
        /// </summary>
        public float rotateSpeed = 80f;
        /// <summary>
        /// Read only in Awake, so it must already be true then for the marker sphere in targetGo to
        /// be created.
        /// </summary>
        private bool showTarget;
        private GameObject targetGo;
        public float initMoveSpeed = 10f;
        /// <summary>
        /// Null until the first ResetTargetPosition call.
        /// </summary>
        private Vector3? moveTargetVariable;

        private Weapon curWeapon;
        private float time;
        private float flyHeight;

        public override void Awake()
        {
            base.Awake();
            if (showTarget)
            {
                targetGo = GameObject.CreatePrimitive(PrimitiveType.Sphere);
            }

            host = GetComponent<Unit>();
            plane = gameObject.GetComponentInChildren<NamedAnimancerComponent>().transform;
            moveSpeed = initMoveSpeed;
            attr = GetComponent<Attr>();
        }

        private void OnEnable()
        {
            // The int overload of Random.Range excludes its maximum, so each enable picks a whole
            // height from 7 to 12.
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

            if (UpdateStun())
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
            // Before any point has been picked, the aircraft heads for the origin.
            var target = moveTargetVariable == null ? Vector3.zero : moveTargetVariable.Value;
            if (targetGo != null)
            {
                targetGo.transform.position = target;
            }

            var targetWorldRotation = Quaternion.LookRotation(target - transform.position);
            // Turns at most rotateSpeed * deltaTime degrees per frame, e.g. 80 * 0.02 = 1.6
            // degrees at 50 frames per second.
            transform.rotation =
                Quaternion.RotateTowards(transform.rotation, targetWorldRotation, rotateSpeed * Time.deltaTime);
            // e.g. moveSpeed 10 with an increase rate of 0.5 flies at 15 units per second while
            // provoking.
            var speed = Spawner.Instance.isProvoking
                ? moveSpeed * (1 + Spawner.Instance.EnemyMoveIncreaseReate)
                : moveSpeed;
            var deltaX = speed * Time.deltaTime;
            transform.position = transform.position + (transform.forward * deltaX);
            Vector3 relativePos = (target - transform.position).normalized;
            // The angle between heading and target is measured on the horizontal plane only, so a
            // height difference alone does not trigger banking.
            var headingOffset = Vector3.Angle(
                new Vector3(transform.forward.x, 0, transform.forward.z),
                new Vector3(relativePos.x, 0, relativePos.z));
            float rollSpeed = 1;
            float targetRoll = 0;
            // More than 5 degrees off course banks toward 90 degrees and gets there faster;
            // otherwise the model eases back to level.
            if (headingOffset > 5)
            {
                rollSpeed = 3;
                targetRoll = 90;
            }

            // A positive local x means the target lies to the aircraft's right, which flips the
            // roll to -90.
            if (transform.InverseTransformVector(relativePos).x > 0)
            {
                targetRoll *= -1;
            }

            // Slerp with t = rollSpeed * deltaTime closes a fraction of the remaining angle each
            // frame, so the roll eases in rather than ending at a fixed time.
            plane.localRotation = Quaternion.Slerp(plane.localRotation, Quaternion.Euler(0, 0, targetRoll),
                rollSpeed * Time.deltaTime);
            return true;
        }

        private void ResetTargetPosition()
        {
            var offsetX = UnityEngine.Random.Range(10f, 15f);
            var offsetY = UnityEngine.Random.Range(10f, 15f);

            // With both offsets in 10 to 15, posLength falls between about 14.1 and 21.2.
            var posLength = Mathf.Sqrt(offsetX * offsetX + offsetY * offsetY);
            // The 90 to 270 degree offset is added to the aircraft's current bearing around the
            // origin, so the new point lands on the opposite side; e.g. at (10, y, 0) the bearing
            // is 0 and an offset of 180 gives (-posLength, flyHeight, 0).
            var relativeAngle = UnityEngine.Random.Range(90f, 270f) * Mathf.Deg2Rad;
            var relative = transform.position;
            relativeAngle += Mathf.Atan2(relative.z, relative.x);
            moveTargetVariable = new Vector3(posLength * Mathf.Cos(relativeAngle), flyHeight,
                posLength * Mathf.Sin(relativeAngle));
        }

        public bool UpdateAircraftPatrol()
        {
            // Re-picks on every frame the first weapon can fire, so the point keeps moving until
            // that weapon fires.
            if (host.weapons[0].CanFire())
            {
                ResetTargetPosition();
            }

            if (moveTargetVariable == null)
            {
                ResetTargetPosition();
            }

            var distance = Vector3.Magnitude(transform.position - moveTargetVariable.Value);
            // With ammo left and within 5 units it returns false and keeps the point; between 5
            // and 6 units, or with no ammo, the next check picks a new point.
            if (GetComponent<Unit>().weapons[0].weaponAttr.ammo > 0 && distance <= 5)
            {
                return false;
            }

            if (distance <= 6)
            {
                ResetTargetPosition();
            }

            return true;
        }

        private void jp()
        {
            anim.TryPlay("run");
        }
    }
}
