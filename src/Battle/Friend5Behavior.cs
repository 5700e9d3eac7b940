/*
 * Drives a paratrooper that fires like a tower. On enable it is retagged Air, shows its parachute,
 * and picks a landing point by snapping to the nearest NavMesh point and raycasting down onto the
 * Water and Ground layers. Each frame it moves toward that point at downSpeed. On arrival it hides
 * the parachute and becomes Land, and if it landed on water it moves to a random ground point 6
 * units from a center. UpdateTowerFire runs on every unpaused, unstunned frame, including during
 * the descent.
 */
using System;
using UnityEngine;
using Animancer;
using UnityEngine.AI;

namespace Battle
{
    public class Friend5Behavior : TowerFireBehavior
    {
        public float downSpeed = 1f;
        Vector3 targetPosition;
        bool arriveTarget;
        GameObject parachuteGo;
        Vector3 speed;
        bool isLandWater = false;
        int waterLayer;
        public override void Awake()
        {
            base.Awake();
            parachuteGo = Util.FindObject(this.gameObject, "parachute");
            // The layer index is cached so the landing raycast's hit layer can be compared with
            // it.
            waterLayer = LayerMask.NameToLayer("Water");
            arriveTarget = false;
        }
        protected override void OnEnable()
        {
            base.OnEnable();
            arriveTarget = false;
            Util.UnsetTag(ref host.unitTag, UnitTag.Land);
            Util.SetTag(ref host.unitTag, UnitTag.Air);
            parachuteGo.SetActive(true);
            anim.TryPlay("stand");
            // If no NavMesh point lies within 100 units, targetPosition and isLandWater keep their
            // earlier values, which start as the origin and false.
            if (NavMesh.SamplePosition(transform.position, out NavMeshHit hitInfo, 100, -1)) {
                targetPosition = hitInfo.position;
                Vector3 pos = targetPosition;
                // The ray is cast from height 100 down over up to 1000 units, so the final point
                // is the actual water or ground surface below the NavMesh sample.
                pos.y = 100f;
                isLandWater = false;
                if (Physics.Raycast(pos, Vector3.down, out RaycastHit raycastHit, 1000f, LayerMask.GetMask("Water", "Ground"))) {
                    isLandWater = raycastHit.collider.gameObject.layer == waterLayer;
                    targetPosition = raycastHit.point;
                }
            }
        }
        private void Update()
        {
            if (base.Pause()) return;
            if (isPause) return;
            if (UpdateBlackHoleTraction()) return;
            if (UpdateStun()) return;
            UpdateParatrooper();
            UpdateTowerFire();
        }

        public bool UpdateParatrooper()
        {
            if (!arriveTarget) {
                // The velocity points straight at the target, so the drop can drift sideways as
                // well as fall.
                speed = (targetPosition - transform.position).normalized * downSpeed;
                Vector3 A = speed * Time.deltaTime;
                // The unit counts as arrived once the distance left is no more than one frame's
                // step, which avoids overshooting. For example, downSpeed 1 at 60 fps gives a step
                // of about 0.017 units.
                if ((this.transform.position - targetPosition).sqrMagnitude <= A.sqrMagnitude) {
                    arriveTarget = true;
                    parachuteGo.SetActive(false);
                    Util.UnsetTag(ref host.unitTag, UnitTag.Air);
                    Util.SetTag(ref host.unitTag, UnitTag.Land);
                    if (isLandWater) {
                        // A random angle from 0 to 2π places the new point on a circle of radius
                        // 6.
                        float rnd = UnityEngine.Random.Range(0, 2 * Mathf.PI);
                        const float radius = 6f;
                        Vector3 center = Vector3.zero;
                        // Enemy-team paratroopers circle the spawner's egridsGo position; all
                        // others circle the world origin.
                        if(host.unitTeam == UnitTeam.Enemy) {
                            center = Spawner.Instance.egridsGo.transform.position;
                        }
                        // The probe starts at height 1000 and casts down 1000 units onto Ground
                        // only. On a miss, y is set to 0.
                        Vector3 newTarget = center + new Vector3(radius * Mathf.Cos(rnd), 1000f, radius * Mathf.Sin(rnd));
                        if (Physics.Raycast(newTarget, Vector3.down, out RaycastHit raycastHit, 1000f, LayerMask.GetMask("Ground"))) {
                            newTarget = raycastHit.point;
                        }
                        else {
                            newTarget.y = 0;
                        }
                        this.transform.position = newTarget;
                    }
                } else {
                    transform.Translate(A, Space.World);
                }
                // This returns true while descending and false after landing; Update ignores the
                // result.
                return true;
            }
            return false;
        }

    }

}
