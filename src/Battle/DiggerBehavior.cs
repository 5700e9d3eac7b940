/*
 * Moves a burrowing enemy between underground travel and surfacing. While buried it is tagged
 * Invisible and its collider and NavMeshAgent radius shrink to 0.01; surfacing restores the sizes
 * captured in Awake. SetDestination picks a ground point on a ring closer to the origin, offset
 * sideways from the unit's bearing, and hands a path to the agent. The dig animation handlers
 * switch between these states, and each frame not taken by pause, black hole traction or stun goes
 * to UpdateDigger.
 */
using Animancer;
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
    public partial class DiggerBehavior : BaseBehavior
    {
        private bool isUnderground;
        private RangeWeapon weapon;
        private GameObject go;
        private bool isDigging;
        private Vector3 originBoxSize = Vector3.zero;
        public float originNavMeshRadius;
        private BoxCollider bc;

        public float dist = 5;//寻路点距离攻击目标的最大距离
        public float minRangeAngle = 10;//寻路时使用的角度范围，角度越大，寻路点可能的位置越多，但是速度表现越差
        public float maxRangeAngle = 50;//寻路时使用的角度范围，角度越大，寻路点可能的位置越多，但是速度表现越差

        private LayerMask groundLayerMask;

        private float moveR = 6;//最大可寻路半径限制
        public override void Awake()
        {
            base.Awake();
            groundLayerMask = LayerMask.GetMask("Ground");
            bc = GetComponent<BoxCollider>();
            weapon = (RangeWeapon)GetComponent<Unit>().weapons[0];
            originBoxSize = bc.size;
            originNavMeshRadius = navMeshAgent.radius;
            // The inspector angles are in degrees and are converted to radians once here: 10° ≈
            // 0.175 and 50° ≈ 0.873.
            minRangeAngle *= Mathf.Deg2Rad;
            maxRangeAngle *= Mathf.Deg2Rad;
        }
        void OnEnable()
        {
            go = anim.gameObject;
            isUnderground = false;
            anim.TryPlay("stand");
            isDigging = false;
            bc.size = originBoxSize;
            navMeshAgent.radius = originNavMeshRadius;
            Util.UnsetTag(ref host.unitTag, UnitTag.Invisible);
            SetDestination();
        }

        /// <summary>
        /// Restores size, agent radius and visibility, but leaves isUnderground, the animation and
        /// the agent's stopped state unchanged.
        /// </summary>
        public void ResetSize()
        {
            bc.size = originBoxSize;
            navMeshAgent.radius = originNavMeshRadius;
            Util.UnsetTag(ref host.unitTag, UnitTag.Invisible);
        }

        void SetDestination()
        {
            bool flg = false;
            var temp = Vector3.zero;
            Vector3 pos = transform.position;
            var p = Mathf.Atan2(pos.z, pos.x);

            float len = pos.magnitude;

            // The ring steps inward by moveR only while it stays more than dist from the origin.
            // At length 20, 20 − 6 = 14 is above 5, so the length becomes 14. At length 10, 4 is
            // not above 5, so the point stays on the current ring.
            if (len - moveR > dist)
            {
                len = len - moveR;
            }

            for (int i = 0; i < 10; i++)
            {
                float r = Random.Range(minRangeAngle, maxRangeAngle);//半径角度
                // Each try offsets the bearing by 10 to 50 degrees to a randomly chosen side.
                int rdir = Random.Range(0, 100) < 50 ? -1 : 1;//方向
                var angle3 = p + r * rdir;
                float x = Mathf.Cos(angle3) * len;
                float z = Mathf.Sin(angle3) * len;
                // The point is dropped onto the Ground layer from height 100. On a miss, temp
                // keeps its last value, which is the origin at first.
                if (Physics.Raycast(new Ray(new Vector3(x,100,z),Vector3.down),out var hit,Mathf.Infinity,(int)groundLayerMask))
                {
                    temp = hit.point;
                }
                var path = new NavMeshPath();
                navMeshAgent.CalculatePath(temp, path);
                if (path.status == NavMeshPathStatus.PathComplete)
                {
                    //过滤掉距离过远的路径
                    float distance1 = Vector3.Distance(transform.position, temp);
                    float accDis = 0;
                    for (int j = 1; j < path.corners.Length; j++)
                    {
                        accDis += Vector3.Distance(path.corners[j - 1], path.corners[j]);
                    }
                    // Paths longer than 2.5 times the straight line are rejected. For a point 8
                    // units away, the path must be under 20.
                    if (accDis < distance1 * 2.5)
                    {
                        flg = true;
                        navMeshAgent.SetPath(path);
                        break;
                    }
                }
            }
            // After ten failed tries the unit heads for the origin. SetDestination runs in every
            // case, including after SetPath.
            if (!flg)
            {
                temp = Vector3.zero;
            }
            //寻路
            navMeshAgent.SetDestination(temp);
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
            if (UpdateBlackHoleTraction())
            {
                return;
            }
            if (UpdateStun())
            {
                return;
            }
            UpdateDigger();
        }
        
        /// <summary>
        /// When the dig-down finishes, the unit is buried, movement resumes and a fresh destination
        /// is picked, so each dive travels somewhere new.
        /// </summary>
        void OnDigDownEnd()//钻入土中
        {
            Util.SetTag(ref host.unitTag, UnitTag.Invisible);
            bc.size = Vector3.one * 0.01f;
            navMeshAgent.radius = 0.01f;
            anim.TryPlay("run");//进入地底
            isUnderground = true;
            isDigging = false;
            navMeshAgent.isStopped = false;
            SetDestination();
        }
    
        void OnDigUpEnd()//钻出泥土
        {
            anim.TryPlay("stand");
            isUnderground = false;
            isDigging = false;
            bc.size = originBoxSize;
            navMeshAgent.radius = originNavMeshRadius;
            Util.UnsetTag(ref host.unitTag, UnitTag.Invisible);
            navMeshAgent.isStopped = true;
        }
        void OnAttackEnd()
        {
            anim.TryPlay("stand"); 
        }
    }
}
