/*
 * Moves a projectile along a parabolic arc from its launch point to the ParabolaWeapon's target
 * point, with an arc height that scales with distance. Fly advances a progress value at a fixed
 * rate and turns the projectile to face its motion.
 */
using UnityEngine;

namespace Battle
{
    public class ParabolaProjectile : Projectile
    {
        private Vector3 startPosition;
        private Vector3 endPosition;
        private float targetDistance;
        private float speedToDistance;
        private float flightTime;
        private float flyHeight;

        /// <summary>
        /// 获取一个抛物线运行轨迹的路径点
        /// </summary>
        /// <param name="start">起点</param>
        /// <param name="end">终点</param>
        /// <param name="height">最高点</param>
        /// <param name="t">取值范围为0 ~ 1</param>
        /// <returns></returns>
        public static Vector3 Parabola(Vector3 start, Vector3 end, float height, float t)
        {
            // The height term peaks at t = 0.5 and is zero at 0 and 1; with height 2, t = 0.5
            // gives -2 + 4 = 2.
            float func(float x) => -4 * height * x * x + 4 * height * x;

            var x = (end.x - start.x) * t + start.x;
            var z = (end.z - start.z) * t + start.z;
            var y = func(t) + Mathf.Lerp(start.y, end.y, t);
            return new Vector3(x, y, z);
        }

        public override void Init(RangeWeapon weapon, UnitId target)
        {
            base.Init(weapon, target);
            startPosition = transform.position;
            // The weapon must be a ParabolaWeapon, or the cast throws.
            endPosition = ((ParabolaWeapon)weapon).targetPosition;
            targetDistance = Vector3.Distance(startPosition, endPosition);
            var v = weapon.weaponAttr.bulletSpeed;
            // Progress per second is speed squared over distance, so a 10-unit shot at speed 10
            // takes 0.1 second and farther shots take longer.
            speedToDistance = v / targetDistance * v;
            flyHeight = ((ParabolaWeapon)weapon).flyHeight;
            flightTime = 0f;
        }

        protected override void Fly()
        {
            flightTime += Time.deltaTime;
            // Peak height is distance over 5 times flyHeight, e.g. 2 for a 10-unit shot with
            // flyHeight 1; progress is not clamped, so it keeps growing past 1 after arrival.
            var pos = Parabola(startPosition, endPosition, targetDistance / 5f * flyHeight,
                flightTime * speedToDistance);

            var direct = pos - transform.position;
            if (direct.magnitude > float.Epsilon)
            {
                transform.rotation = Quaternion.LookRotation(direct);
            }

            transform.position = pos;
        }
    }
}
