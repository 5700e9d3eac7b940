/*
 * Drives a large enemy ship in two phases: it flies straight toward the world origin at a fixed
 * height, then circles the origin along a rotated ellipse. Update runs the pause and stun checks
 * first and moves the ship on every frame that passes them. It fires only when UpdateSummon did
 * not claim the frame. The ellipse is traced as a chain of waypoints held in targetPosition, and
 * each new waypoint is computed only after the previous one is reached.
 */
using System;
using UnityEngine;

namespace Battle{
    public class BigShipSummonBehavior:EnemySummonBehavior
    {
        public float a = 30;
        public float b = 60;
        public float moveSpeed = 1; //移动速度
        public float initMoveSpeed = 1;//初始移动速度
        public float rotateSpeed = 2;//移动时的转身速度

        public float height = 8;

        private bool startEllipseMove;
        private float initAngle;
        private float angle;
        private float angleSpeed;
        private float circleLen;
        private Vector3? targetPosition = null;

        public override void Awake()
        {
            base.Awake();
            // This is a rough lap length. With a = 30 and b = 60 it is 2π·√(900 + 1800) ≈ 326.5
            // world units, so at moveSpeed 1 one lap takes about 326 seconds.
            circleLen = (float)(Math.PI * 2 * (float)Math.Sqrt(a * a + b * b / 2));
            float time = circleLen / moveSpeed;
            angleSpeed = (float)(Math.PI * 2 / time);
            angle = 0;
            startEllipseMove = false;
            initMoveSpeed = moveSpeed;
        }
        public override void Update()
        {
            if (Pause())
            {
                return;
            }
            if (UpdateStun())
            {
                return;
            }
            UpdateEllipseMove();
            if (UpdateSummon())
            {
                return;
            }
            UpdateEnemyFire();
        }

        public bool UpdateEllipseMove()
        {
            float speed = Spawner.Instance.isProvoking && host.unitTeam == UnitTeam.Enemy ? moveSpeed * (1 + Spawner.Instance.EnemyMoveIncreaseReate) : moveSpeed;
            if (!startEllipseMove)
            {
                transform.Translate((-transform.position).normalized * (speed * Time.deltaTime), Space.World);
                var pos = transform.position;
                transform.position = new Vector3(pos.x, height, pos.z);
                float magnitude = Util.ToVector2(pos).magnitude;
                if (magnitude < a || magnitude < b)
                {
                    startEllipseMove = true;
                    // The ellipse is rotated by the ship's bearing. Starting at angle π/2 gives
                    // tempA = 0 and tempB = b, so the first waypoint lies at distance b along that
                    // bearing.
                    initAngle = (float)Math.Atan2(pos.z, pos.x);
                    angle = (float)(Math.PI / 2);
                    targetPosition = null;
                }
                transform.LookAt(Vector3.zero);
            }
            else
            {
                if (!targetPosition.HasValue)
                {
                    float tempA = a * (float)Math.Cos(angle);
                    float tempB = b * (float)Math.Sin(angle);
                    float x = tempB * (float)Math.Cos(initAngle) - tempA * (float)Math.Sin(initAngle);
                    float y = tempB * (float)Math.Sin(initAngle) + tempA * (float)Math.Cos(initAngle);
                    targetPosition = new Vector3(x, height, y);
                    // Each waypoint advances angle by 2π / circleLen / speed. At speed 1 that is
                    // about 0.019 rad, so one lap is roughly 327 waypoints.
                    angleSpeed = (float)(Math.PI * 2 / circleLen / speed);
                    angle += angleSpeed;
                }
                var dir = targetPosition - transform.position;
                var q = Quaternion.LookRotation(dir.Value);
                transform.rotation = Quaternion.RotateTowards(transform.rotation, q, rotateSpeed * Time.deltaTime);
                var distance = speed * Time.deltaTime;
                // If this frame's step would reach or pass the waypoint, the ship does not move
                // this frame. The next frame then builds a new waypoint instead of overshooting.
                if (distance >= Vector3.Magnitude(dir.Value))
                {
                    targetPosition = null;
                    return true;
                }
                transform.position += dir.Value.normalized * distance;
            }
            return true;
        }
    }
}
