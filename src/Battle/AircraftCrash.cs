/*
 * Gives aircraft a chance-based death: a dice roll either despawns the unit at once or turns on
 * this component's per-frame crash flight. While crashing, the model spins ever faster, the nose
 * tilts down and the body flies along its nose until it nears ground or ten seconds pass. It then
 * spawns a second death effect, despawns, and restores the model rotation and smoke so a pooled
 * copy starts clean.
 */
using Animancer;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 飞机坠毁死亡
    /// </summary>
    public class AircraftCrash : Dead
    {
        [Tooltip("坠毁几率")]
        public int crashProbability = 30;
        public float minRotateSpeed = 60;
        public float maxRotateSpeed = 80;
        public float selfRotateInit = 600;
        public float selfRotateAcc = 10;
        public bool playDie2Effect = true;
        public float moveSpeed = 5;
        public Vector3 rotateAxis = Vector3.forward;
        private Transform plane;
        private float time;
        private float rotateSpeed;
        private float selfRotate;
        private int layerMask;
        private GameObject smoke;

        private void Awake()
        {
            layerMask = LayerMask.GetMask("Ground");
            // Starts disabled so Update runs only after DoDead picks a crash; enabling later fires
            // OnEnable to set up the fall.
            enabled = false;
            plane = GetComponentInChildren<NamedAnimancerComponent>().transform;
            smoke = Util.FindObject(gameObject, "smoke");
        }

        public override void DoDead()
        {
            //按几率坠机
            if (Random.Range(0, 100) < crashProbability)
            {
                // Int Random.Range excludes 100, so crashProbability 30 takes this branch on rolls
                // 0 to 29.
                base.DoDead();
                enabled = true;
            }
            else
            {
                RealDead();
            }
        }

        private void RealDead()
        {
            EzPool.TryDespawn(gameObject);
            enabled = false;
        }

        private void OnEnable()
        {
            rotateSpeed = Random.Range(minRotateSpeed, maxRotateSpeed);
            if (TryGetComponent<AircraftBehavior>(out var aircraft))
            {
                aircraft.enabled = false;
            }
            time = 0;
            if (smoke != null)
            {
                smoke.SetActive(true);
            }
            selfRotate = selfRotateInit;
        }

        public void Update()
        {
            time += Time.deltaTime;
            //如果距离地0.2米内或超时，消失掉
            if (Physics.Raycast(transform.position, transform.forward, out _, 0.2f, layerMask) || time >= 10)
            {
                var attr = GetComponent<Attr>();
                if (playDie2Effect)
                {
                    var sb = new System.Text.StringBuilder(attr.die);
                    if (sb.Length > 0)
                    {
                        // Swaps the last character of the death effect name for '2', so a name
                        // like "boom1" becomes "boom2"; an empty name spawns nothing.
                        sb[sb.Length - 1] = '2';
                        EzPool.TrySpawn(sb.ToString(), transform.position);
                    }
                }
                RealDead();
                enabled = false;
                time = 0;
                //还原
                plane.localRotation = Quaternion.identity;
                if (smoke != null)
                {
                    smoke.SetActive(false);
                }
                return;
            }
            //自转速度逐渐增加
            selfRotate += selfRotateAcc * Time.deltaTime;
            // Spin rate is selfRotate scaled by time/4, so there is no spin at time 0 and a full
            // selfRotate degrees per second at 4 seconds.
            plane.Rotate(rotateAxis * (selfRotate * (time / 4) * Time.deltaTime));
            // The target is the current nose plus a downward offset that grows with time;
            // RotateTowards caps the turn at rotateSpeed degrees per second.
            Quaternion targetRot = Quaternion.LookRotation((transform.position + transform.forward + Vector3.down * (time / 4 * Time.deltaTime)) - transform.position);
            //机头逐渐朝下
            transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRot, rotateSpeed * Time.deltaTime);
            //沿机头方向移动
            transform.position += transform.forward * (moveSpeed * Time.deltaTime);
        }
    }
}
