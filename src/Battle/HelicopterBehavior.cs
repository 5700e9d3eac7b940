/*
 * Controls a flying unit: it patrols between random points around the world origin at a random
 * height, banks its model child while turning, and hovers to fire when a weapon is ready.
 * UpdateHelicopterMove flies toward moveTargetVariable unless stopFly is set. UpdateHelicopterFire
 * sets stopFly when it begins aiming, and UpdateHelicopterPatrol clears it and picks new points
 * when weapon 0 lacks a target or ammo. Weapon selection runs at most every checkDt seconds, and
 * only once the unit has reached its patrol height.
 */
using Animancer;
using UnityEngine;
using UnityEngine.UI;

namespace Battle
{
    public class HelicopterBehavior : BaseBehavior
    {
        /// <summary>
        /// This is the turn rate in degrees per second, used by RotateTowards.
        /// </summary>
        public float rotateSpeed = 40f;
        public float moveSpeed = 2f;
        public float checkDt = 0.1f;
        private Transform plane;
        private float initMoveSpeed = 2f;
        private bool showTarget;
        GameObject targetGo;
        bool stopFly;
        /// <summary>
        /// The value stays null until the first patrol step assigns a point, and both moving and
        /// weapon selection wait for it.
        /// </summary>
        Vector3? moveTargetVariable = null;
        Weapon curWeapon = null;
        float time = 0;
        float flyHeight;
        bool right;
        float nextCheckTime = 0;
        private void Update()
        {
            if (base.Pause()) return;
            if (isPause) return;
            if (UpdateStun()) return;
            UpdateHelicopterMove();
            if (UpdateHelicopterFire()) return;
            UpdateHelicopterPatrol();
        }

        public override void Awake()
        {
            base.Awake();
            if (showTarget) {
                targetGo = GameObject.CreatePrimitive(PrimitiveType.Sphere);
            }
            // Banking is applied to the animated child's transform, so the root's heading and
            // position stay separate from the visual tilt.
            plane = GetComponentInChildren<NamedAnimancerComponent>().transform;
            stopFly = false;
        }
        private void OnEnable() {
            stopFly = false;
            moveTargetVariable = null;
            // The integer overload excludes the maximum, so the height is 6, 7, 8 or 9.
            flyHeight = UnityEngine.Random.Range(6, 10);     //fly height
            // This sets which side of the patrol arc GetRandomPosition favours, and it is chosen
            // once per enable.
            right = UnityEngine.Random.Range(0, 2) == 0;
            initMoveSpeed = moveSpeed;
        }

        public bool UpdateHelicopterMove()
        {
            if (stopFly) {
                return false;
            }
            if (!moveTargetVariable.HasValue) {
                return false;
            }
            Vector3 moveTarget = moveTargetVariable.Value;
            if (targetGo != null) {
                targetGo.transform.position = moveTarget;
            }
            float dist = Vector3.Distance(transform.position, moveTarget);
            Quaternion q = Quaternion.LookRotation(moveTarget - transform.position);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, q,
                rotateSpeed * Time.deltaTime);
            // An enemy unit moves faster while the spawner is provoking. For example, moveSpeed 2
            // with a rate of 0.5 gives 3.
            float md = Spawner.Instance.isProvoking && host.unitTeam == UnitTeam.Enemy ? 
                moveSpeed * (1f + Spawner.Instance.EnemyMoveIncreaseReate) : moveSpeed;
			// The unit always moves along its current facing, so its path curves while the
			// rotation catches up with the target.
			transform.position += transform.forward * (md * Time.deltaTime);
            Vector3 nv = (moveTarget - transform.position).normalized;
            // This is the horizontal angle between the current heading and the direction to the
            // target.
            float vr = Vector3.Angle(new Vector3(transform.forward.x, 0, transform.forward.z),
                new Vector3(nv.x, 0, nv.z));
            float s = 1f;
            float z = 0;
            float x = 0;
            // When the heading is more than 5° off, the model rolls 45° and the tilt eases in
            // faster. When the target is more than 7 units away, the model pitches 10° forward.
            if(vr > 5f) {
                s = 3f;
                z = 45;
            }
            if(dist > 7f) {
                s = 3f;
                x = 10;
            }
            // The roll sign flips so the model leans toward the side the target is on.
            if(transform.InverseTransformVector(nv).x > 0) {
                z *= -1;
            }
            // The easing factor is s times the frame time. For example, s=3 at 60 fps moves 5% of
            // the way each frame.
            plane.localRotation = Quaternion.Slerp(plane.localRotation, Quaternion.Euler(x, 0, z), s * Time.deltaTime);
            return true;
        }

        public bool UpdateHelicopterFire()
        {
            if(curWeapon == null && Time.time >= nextCheckTime) {
                nextCheckTime = Time.time + checkDt;
                // The check time is advanced even when this returns early. No weapon is picked
                // while the unit is more than 0.2 below its patrol height.
                if(!moveTargetVariable.HasValue || transform.position.y < moveTargetVariable.Value.y - 0.2f) {
                    return false;
                }
                int start = UnityEngine.Random.Range(0, host.weapons.Length);
                for(int i = 0; i < host.weapons.Length; i++) {
                    int index = (start + i) % host.weapons.Length;
                    Weapon wp = host.weapons[index];
                    if (wp.CanFire()) {
                        curWeapon = wp;
                        break;
                    }
                }
            }

            if(curWeapon == null) {
                return false;
            }
            if (curWeapon.isFiring) {
                // The bank is cleared while firing so the model is level.
                plane.localRotation = Quaternion.identity;
                curWeapon.Fire();
                return true;
            }
            // If the target is lost, the weapon is dropped. Otherwise another ready weapon is
            // looked for from a random start, and if none can fire, the current one is kept.
            if (!curWeapon.CanFire()) {   //magzine empty
                if(!curWeapon.CheckTarget()) {
                    curWeapon = null;
                }
                else {
                    int start = UnityEngine.Random.Range(0, host.weapons.Length);
                    for (int i = 0; i < host.weapons.Length; i++) {
                        int index = (start + i) % host.weapons.Length;
                        Weapon wp = host.weapons[index];
                        if (wp.CanFire()) {
                            curWeapon = wp;
                            break;
                        }
                    }
                }
                return true;
            }
            // stopFly is set before aiming so the unit hovers; it stays set until
            // UpdateHelicopterPatrol clears it.
            stopFly = true;
            if (curWeapon.Aim()) {
                curWeapon.StartFire();
            }
            return true;
        }

        private void ResetTargetPosition()
        {
            moveTargetVariable = GetRandomPosition();
        }
		
        private Vector3 GetRandomPosition()
        {
            float rx = UnityEngine.Random.Range(5f, 10f);
            float rz = UnityEngine.Random.Range(5f, 10f);
            float r = Mathf.Sqrt(rx * rx + rz * rz);
            int k = UnityEngine.Random.Range(0, 100);
            float qt = 0;
            // k runs from 0 to 99, so 81 of the 100 values pick the near quarter arc and the other
            // 19 pick the far half circle.
            if(k <= 80) {
                if (right) {
                    // Negative angles move clockwise around the origin from the unit's current
                    // bearing, and positive angles move anticlockwise.
                    qt = UnityEngine.Random.Range(-0.5f*Mathf.PI, 0);
                }
                else {
                    qt = UnityEngine.Random.Range(0, 0.5f * Mathf.PI);
                }
            }
            else {
                qt = UnityEngine.Random.Range(0.5f * Mathf.PI, 1.5f * Mathf.PI);
            }
            Vector3 v = transform.position;
            // The offset is added to the unit's own polar angle about the origin. For example, at
            // (10, y, 0) the bearing is 0, so qt=0.3 gives a point at angle 0.3.
            qt += Mathf.Atan2(v.z, v.x);
            // The radius comes from rx and rz, each between 5 and 10, so it lies between about
            // 7.07 and 14.14. The height is the absolute flyHeight.
            return new Vector3(r * Mathf.Cos(qt), flyHeight, r * Mathf.Sin(qt));
        }

        public bool UpdateHelicopterPatrol()
        {
            Weapon weapon = GetComponent<Unit>().weapons[0];
            // While weapon 0 has a valid target and ammo, patrolling is skipped, so stopFly and
            // the current point are kept.
            if (weapon.CheckTarget() && weapon.weaponAttr.ammo > 0) {
                return false;
            }

            stopFly = false;
            if (!moveTargetVariable.HasValue) {
                ResetTargetPosition();
            }
            // Within 3 units of the current point, a new one is chosen, which keeps the unit
            // circling.
            if (Vector3.Magnitude(transform.position - moveTargetVariable.Value) <= 3f) {
                ResetTargetPosition();
            }
            // Update ignores this return value.
            if(host.weapons[0].weaponAttr.ammo > 0) {
                return false;
            }
            return true;
        }
    }
}
