/*
 * Flies along a curve whose far end follows the target. Init fixes the start point and a control
 * point at a random angle on a cone around the start-to-target line. Fly then samples
 * Util.GetBezierPoint with progress time over totalTime. Update mirrors the base hit test, but it
 * measures lifetime with time instead of timer.
 */
using UnityEngine;

namespace Battle
{
    public class MysteryProjectile : Projectile
    {
        public float coneSlant = 50f;
        public float lenRate = 0.5f;
        private Vector3 controlPoint;
        private Vector3 startPosition;
        private Vector3 endPosition;
        private float time;
        private float totalTime;

        public override void Init(RangeWeapon weapon, UnitId target)
        {
            base.Init(weapon, target);
            startPosition = transform.position;
            endPosition = target.unit.transform.position;
            controlPoint = Vector3.Lerp(startPosition, endPosition, 0.2f);

            var direct = (endPosition - startPosition).normalized;
            var axis1 = Quaternion.AngleAxis(90, Vector3.up) * direct;
            var axis2 = direct;
            // The forward direction is tilted by coneSlant degrees about a horizontal axis at
            // right angles to it, then spun by a random angle about itself, so the control point
            // lies on a cone of half-angle coneSlant.
            var finalDirect = Quaternion.AngleAxis(
                Random.Range(0, 360f),
                axis2) *
                          (Quaternion.AngleAxis(coneSlant, axis1) * direct);
            var dis = Vector3.Distance(startPosition, endPosition);
            // With a 10-unit shot and lenRate 0.5, the control point sits 5 units from the start.
            controlPoint = startPosition + finalDirect * (dis * lenRate);

            time = 0f;
            // Time to finish the curve; e.g. 10 units at bullet speed 20 gives 0.5 seconds.
            totalTime = dis / (weapon.weaponAttr.bulletSpeed);
        }

        protected override void Fly()
        {
            if (target == null)
            {
                // Pushing time to lifeTime makes the next Update despawn the projectile.
                time = lifeTime;
                return;
            }

            time += Time.deltaTime;

            endPosition = target.unit.transform.position;
            transform.position = Util.GetBezierPoint(time / totalTime, startPosition, controlPoint, endPosition);
        }

        protected override void Update()
        {
            // time is advanced in Fly, so the curve and the lifetime run at real time.
            if (time >= lifeTime)
            {
                DespawnSelf();
                enabled = false;
                return;
            }

            var oldPosition = transform.position;
            Fly();

            var direct = transform.position - oldPosition;
            var distance = Mathf.Max(direct.magnitude, minRayLen);
            if (Physics.Raycast(oldPosition, direct, out var hit, distance, layerMask) ||
                (Spawner.Instance.BattleMode == BattleMode.Boss &&
                 Physics.Raycast(transform.position, -direct, out hit, distance, layerMask)))
            {
                var unit = hit.collider.gameObject.GetComponent<Unit>();
                if (unit == null || (Util.HasTag(unit.unitTag, targetTag) && !Util.HasTag(unit.unitTag, excludeTargetTag)))
                {
                    Hit(hit, transform.rotation);
                    return;
                }
            }
        }
    }
}
