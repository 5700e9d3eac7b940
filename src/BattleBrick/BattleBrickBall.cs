/*
 * Pooled balls whose int type from BallType sets their color, their animator and whether they can
 * bounce once off the floor. Set must run first: it caches the material and Rigidbody2D and sets
 * m_init. After that, LateUpdate keeps the speed fixed at the manager's m_ballSpeed. It also
 * returns the ball to the pool and drops it from the manager's m_moveBall once it falls below the
 * grid. The floor trigger calls HitBottom. The buff triggers call SetBallType and ChgForward to
 * alter a ball in flight.
 */
using Battle;
using UnityEngine;

namespace BattleBrick
{
    public class BallType
    {
        public const int White = 1;
        public const int Green = 2;
        public const int Purple = 3;
        public const int Red = 4;
        public const int Colorful = 5;
    }

    public class BattleBrickBall : MonoBehaviour
    {
        private Rigidbody2D m_body;
        public int m_ballType;
        internal bool m_init = false;
        private Material m_material;
        /// <summary>
        /// Floor bounces left; SetBallType sets 1 for Green and 0 for every other type.
        /// </summary>
        private int m_bottomTime = 1;
        public Animator animator;

        public void Set(Vector3 speed, int ballType)
        {
            m_ballType = ballType;
            // SetBallColor writes to m_material, so SetBallType must not run on a ball that has
            // never been through Set.
            m_material = GetComponent<MeshRenderer>().material;
            m_init = true;
            m_body = GetComponent<Rigidbody2D>();
            m_body.velocity = speed;
            SetBallType(m_ballType);
        }

        public void SetBallType(int ballType)
        {
            m_ballType = ballType;
            if (m_ballType == BallType.Colorful)
            {
                animator.enabled = true;
            }
            else
            {
                animator.enabled = false;
            }

            SetBallColor();

            if (m_ballType == BallType.Green)
            {
                m_bottomTime = 1;
            }
            else
            {
                m_bottomTime = 0;
            }
        }

        private void SetBallColor()
        {
            switch (m_ballType)
            {
                case BallType.White:
                    m_material.color = Color.white;
                    break;
                case BallType.Green:
                    m_material.color = Color.green;
                    break;
                case BallType.Purple:
                    // Red plus blue at full strength gives magenta for Purple.
                    m_material.color = new Color(1, 0, 1);
                    break;
                case BallType.Colorful:
                    m_material.color = Color.white;
                    break;
                case BallType.Red:
                    m_material.color = Color.red;
                    break;
            }
        }

        private void LateUpdate()
        {
            if (m_init)
            {
                // Direction is kept and the length is forced to the configured speed after physics
                // has run: velocity (3,4) with speed 10 becomes (6,8). A zero velocity stays zero
                // because its normalized vector is zero.
                var vec = (Vector3) m_body.velocity;

                var speed = BattleBrickMgr.Instance.m_attr.m_ballSpeed;
                vec = vec.normalized * speed;
                m_body.velocity = vec;
                CheckBallIsEnd();
            }
        }

        private void OnCollisionEnter(Collision collision)
        {
        }

        public void CheckBallIsEnd()
        {
            // The y position is compared with the grid's m_endZ; the ball ends one unit below it.
            if (transform.position.y <= (BattleBrickMgr.Instance.m_brickGrid.m_endZ - 1f))
            {
                m_body.velocity = Vector3.zero;
                m_init = false;
                // After pooling, the ball leaves m_moveBall; when that list is empty, the
                // manager's Update starts the next round.
                BattleBrickCache.Instance.Cache(gameObject);
                BattleBrickMgr.Instance.RemoveMoveBall(this);
            }
        }

        public void HitBottom()
        {
            // Balls with no bounce left pass through the floor and are later ended by
            // CheckBallIsEnd.
            if (m_bottomTime >= 1)
            {
                // Reflecting about the up normal flips only y: (2,-5) becomes (2,5).
                Vector2 vecDir = Vector2.Reflect(m_body.velocity, Vector2.up);
                m_body.velocity = vecDir;
                m_bottomTime--;
                // Turning White also sets m_bottomTime to 0, so a ball gets at most one floor
                // bounce per Green grant.
                SetBallType(BallType.White);
            }
        }

        public void ChgForward(Quaternion qua)
        {
            Vector2 vec = m_body.velocity;
            vec = qua * vec;
            // The original magnitude is restored after rotating by qua, so only the direction
            // changes.
            vec = vec.normalized * m_body.velocity.magnitude;
            m_body.velocity = vec;
        }

        public void Cache()
        {
            // The ball stays in the manager's m_moveBall here; RestartGame clears that list after
            // calling this on every ball.
            m_init = false;
            m_body.velocity = Vector2.zero;
            BattleBrickCache.Instance.Cache(gameObject);
        }

        public Vector3 CurSpeed()
        {
            return m_body.velocity;
        }

        // 检查是否创建紫色的球
        public void CheckCreatePurpleBall()
        {
            // 是否小球类型
            if (m_ballType != BallType.White)
            {
                // Only White balls spawn the extra Purple ball.
                return;
            }

            // 随机左右30度 发射一条球
            var speed = Quaternion.AngleAxis(Random.Range(-30f, 30f), Vector3.forward) * CurSpeed();

            // The extra Purple ball starts at this ball's position, with this ball's velocity
            // turned up to 30 degrees either way about z.
            var pos = transform.position;
            BattleBrickMgr.Instance.CreateBallByType(pos, speed, BallType.Purple);
        }
    }
}
