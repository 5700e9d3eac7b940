/*
 * Runs the second boss as a burrowing cycle: it surfaces, fires once at every exposed friendly
 * unit, dives, stays hidden, then surfaces again. UpdateBoss2 is a state machine over
 * isUnderGround, isDigging, isFiring and isFired, together with the nextDigTime and nextFireTime
 * deadlines. Up, StartFire and Down begin the transitions, and OnUpEnd and OnDownEnd complete them
 * by resetting flags, collider size and timers. With the defaults, the boss stays 15 seconds
 * underground and 15 above, and fires 3 seconds after surfacing.
 */
using Animancer;
using UnityEngine;

namespace Battle
{
    public partial class Boss2Behavior: BaseBehavior
    {
        private BoxCollider bc;
        private GameObject go;
        private Vector3 originBoxSize;
        private bool isUnderGround;
        private bool isDigging;
        private float aboveTime;
        private float fireActionTime;
        private float nextDigTime;//下次地下动作时间
        private float nextFireTime;//下次开火时间

        private bool isFired;
        private bool isFiring;
        public float cycleTime = 30f;
        public float underTime = 15f;
        public float fireTime = 3f;
        public override void Awake()
        {
            base.Awake();
            bc = GetComponent<BoxCollider>();
            go = anim.gameObject;
            originBoxSize = bc.size;
        }
        void OnEnable()
        {
            Util.UnsetTag(ref host.unitTag, UnitTag.Invisible);
            // aboveTime is what is left of cycleTime after underTime: 30 − 15 = 15 seconds.
            aboveTime = cycleTime - underTime;
            isUnderGround = false;
            isDigging = false;
            isFired = false;
            isFiring = false;
            nextDigTime = Time.time + aboveTime;
            nextFireTime = Time.time + fireTime;
            
            go.SetActive(true);
            bc.size = originBoxSize;
            Spawner.Instance.isPause = false;

            anim.TryPlay("run");
            // These lines override the above-ground setup just made. Every enable starts the boss
            // underground, Invisible and with a near-zero collider, and it surfaces after
            // underTime.
            isUnderGround = true;
            nextDigTime = Time.time + underTime;

            Util.SetTag(ref host.unitTag, UnitTag.Invisible);
            bc.size = Vector3.one * 0.01f;
        }

        void Update()
        {
            if (isPause)
            {
                return;
            }
           
            if (UpdateBlackHoleTraction())
                return;
            if (UpdateStun())
                return;
            UpdateBoss2();
        }
        public bool UpdateBoss2()
        {

            if(isDigging)//挖坑中，停下
            {
                return true;
            }
            if (isFiring)//开火动作中
            {
                Fire();
                return true;
            }
            if (isUnderGround && Time.time >= nextDigTime)//从地底钻出来
            {
                Up();
                return true;
            }
            // The boss fires once per surfacing, because isFired blocks a second shot until
            // OnUpEnd clears it.
            if(!isUnderGround && !isFired && !isFiring && Time.time >= nextFireTime)//初次行动，开火
            {
                StartFire();
                return true;
            }
            if (!isUnderGround && isFired && Time.time >= nextDigTime)//从开火时长后，钻地
            {
                Down();
                return true;
            }
            return true;
        }
        void DigToRandomPosition()
        {
            // Integer Random.Range excludes its maximum, so the radius is 12 to 17. The boss lands
            // on that ring at ground height, facing the origin.
            int randomR = Random.Range(12, 18);
            float angle = Random.Range(0f, 2f) * Mathf.PI;
            Vector3 newPos = new Vector3(randomR * Mathf.Cos(angle), 0, randomR * Mathf.Sin(angle));
            gameObject.transform.position = newPos;
            gameObject.transform.LookAt(Vector3.zero);
        }
        void Fire()
        {
            if (Time.time >= fireActionTime)
            {

                for (int i = UnitMgr.Instance.friends.Count - 1; i >= 0; i--)
                {
                    var unit = UnitMgr.Instance.friends[i];
                    // Only friendly units that are visible, lack a ForceField and have Health take
                    // the hit. Walking backward tolerates units leaving friends while they are
                    // damaged.
                    if(!Util.HasTag(unit.unitTag, UnitTag.Invisible) && !unit.TryGetComponent<ForceField>(out _)&& unit.TryGetComponent<Health>(out _))
                        BattleAgent.Instance.DamageTarget(host.UnitId, unit.UnitId, attr.damage * 1);
                        
                }
                isFiring = false;
                isFired = true;
            }

        }

        void OnUpEnd()
        {
            anim.TryPlay("stand"); 
            isUnderGround = false;
            isDigging = false;
            bc.size = originBoxSize;
            nextDigTime = Time.time + aboveTime;
            nextFireTime = Time.time + fireTime;
            isFired = false;
            isFiring = false;
        }
        void OnDownEnd()
        {
            // The collider shrinks to 0.01 while the boss is buried, and OnUpEnd restores
            // originBoxSize, which Awake captured.
            bc.size = Vector3.one * 0.01f;
            anim.TryPlay("run");//进入地底
            
            isUnderGround = true;
            isDigging = false;
            nextDigTime = Time.time + underTime;
        }

        private void OnFireEnd()
        {
            anim.TryPlay("stand");
        }
    }
}
