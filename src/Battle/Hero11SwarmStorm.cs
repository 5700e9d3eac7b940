/*
 * Implements a hero skill that places a pooled "swarmstorm" effect on the densest cluster of
 * opposing units; while the effect lasts, it pulls nearby land units each frame and damages them
 * once per accumulated second. StartFire picks the cluster point through MostSerriedEnemy, and
 * Fire spawns the storm once per cast and sets isBeReleasing. The storm's timed despawn clears
 * that flag, which stops Update from pulling. Casting is allowed only when MostSerriedEnemy finds
 * a unit, and the first cast after enabling also waits firstFireCd.
 */
using System.Collections.Generic;
using Animancer;
using UnityEngine;
using UnityEngine.AI;
using Attr = Battle.Attr;

namespace Battle
{
    public class Hero11SwarmStorm : Weapon
    {
        [Tooltip("统计范围")]
        public float radius = 10;
        [Tooltip("敌人与敌人之间的范围")]
        public float enemyBetweenRadius = 3;
        [Tooltip("风暴范围")]
        public float StormRange = 5;

        private bool fired;
        [System.NonSerialized] private Vector3 densityPoint;//蜂群风暴位置
        private Vector3 controlPoint;
        private Vector3 startPosition;//蜂群出发
        /// <summary>
        /// Pull strength from the attribute, compared against each unit's weight.
        /// </summary>
        private float mg;
        private float damage;
        private bool isBeReleasing = false; //蜂群风暴是否在释放中
        private float tempTime;
        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        protected override void Awake()
        {
            base.Awake();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            first = true;
        }

        public override void StartFire()
        {
            base.StartFire();
            startPosition = host.GetPosition(GetSeed());
            controlPoint = Vector3.Lerp(startPosition, densityPoint, 0.5f);
            //更新获取敌人densityPoint
            Unit points = UnitMgr.Instance.MostSerriedEnemy(host, radius, enemyBetweenRadius);
            // IsStateValid returns true only when MostSerriedEnemy finds a unit, which keeps
            // points non-null here when StartFire follows a passing CanFire.
            densityPoint = points.transform.position;
            fired = false;
        }

        public override bool CanUse(float alertRange1, float alertRange2)
        {
            return CanFire();
        }

        public override bool CanFire()
        {
            return IsStateValid() && Spawner.Instance.IsNotEditMode();
        }

        public override bool IsStateValid()
        {
            // The cluster search runs on every readiness check, with radius and enemyBetweenRadius
            // passed through.
            Unit points = UnitMgr.Instance.MostSerriedEnemy(host, radius, enemyBetweenRadius);
            if (first) return ((Time.time - lastFireTime >= firstFireCd) && points != null);
            return base.IsStateValid() && points != null;
        }

        public float firstFireCd = 5;
        private bool first = true;


        public override void Fire()
        {
            first = false;
            lastFireTime = Time.time;
            if (Time.time - lastStartFireTime >= fireActionTime && !fired)
            {
                fired = true;
                SwarmStormWeaponAttr swarmStormWeaponAttr = (SwarmStormWeaponAttr)weaponAttr;
                mg = swarmStormWeaponAttr.mg;
                damage = swarmStormWeaponAttr.damage;
                // A zero densityPoint counts as no target, so no storm spawns and nothing is
                // pulled.
                if (densityPoint != Vector3.zero)
                {
                    EzPool.TrySpawn("swarmstorm", densityPoint, go =>
                    {
                        // The despawn timer uses the attribute's stormDuration, not fireDuration,
                        // so the storm can outlive the cast.
                        Util.RunCoroutine(this, swarmStormWeaponAttr.stormDuration, () =>
                        {
                            if (go != null)
                            {
                                (go.GetComponent<NamedAnimancerComponent>()).TryPlay("stand");
                                EzPool.Despawn(go);
                            }
                            isBeReleasing = false;
                        });
                        // Pulling starts only when the storm object has actually spawned, and stops
                        // when it despawns.
                        isBeReleasing = true;
                    }, true);

                }
            }
            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }

        void Update()
        {
            if (isBeReleasing)
            {
                UpdateBlackholeTraction();
            }
        }

        /// <summary>
        /// Each call finds opposing Land units within StormRange of the host rather than of the
        /// storm, slides those whose weight mg can overcome, and adds this frame's delta to the
        /// damage timer.
        /// </summary>
        public void UpdateBlackholeTraction()
        {
            //检测本范围吸附塔内的敌人
            List<UnitId> curEnemies = UnitMgr.Instance.FindUnits(
                team: host.OppositionTeam,
                unitTag: UnitTag.Land,
                rule: TargetRule.None,
                range: StormRange,
                center: host.transform.position
            );

            foreach (var curEnemy in curEnemies)
            {
                var unitScript = curEnemy.unit;
                if (Util.HasTag(unitScript.unitTag, UnitTag.ImmuneControl))
                    continue;

                NavMeshAgent nav = unitScript.GetComponent<NavMeshAgent>();

                var attr = unitScript.GetComponent<Attr>();
                // Weight decides both whether the unit can be pulled and how fast it moves.
                float csEnemy = attr.weight;

                // Only units with a NavMeshAgent and a weight not above mg are moved, and their
                // agent is stopped first.
                if (nav != null && mg >= attr.weight)
                {
                    nav.isStopped = true;

                    csEnemy = csEnemy != 0 ? csEnemy : 80f;
                    // Speed is mg/weight units per second along the direction from this weapon to
                    // the storm point; e.g. mg 40 and weight 20 move 2 units per second, and a
                    // weight of 0 falls back to 80.
                    nav.Move((densityPoint - transform.position).normalized * (mg / csEnemy * Time.deltaTime));
                }


            }
            tempTime += Time.deltaTime;
            // Damage ticks once the timer reaches one second, and the reset to 0 drops the excess,
            // e.g. 1.02 becomes 0, not 0.02.
            if (tempTime >= 1)
            {
                // The damage pass ignores weight, so units too heavy to pull are still damaged;
                // only ImmuneControl units are skipped.
                foreach (var curEnemy in curEnemies)
                {
                    if (Util.HasTag(curEnemy.unit.unitTag, UnitTag.ImmuneControl))
                        continue;

                    BattleAgent.Instance.DamageTarget(host.UnitId, curEnemy, damage);
                }
                tempTime = 0;
            }
        }
    }
}
