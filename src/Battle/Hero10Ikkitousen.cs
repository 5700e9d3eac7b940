/*
 * Hero skill that flies the host along a curve to the densest enemy cluster. It then taunts nearby
 * land enemies and gives the host a shield that grows with the number taunted. StartFire picks the
 * cluster and the curve points, and Update drives the flight. Fire applies the taunt, shield and
 * defence buff once per use, after the fire action time has passed. When the host's shield breaks,
 * OnShieldBroken stuns land enemies around it. The first use waits firstFireCd after lastFireTime;
 * later uses follow the base weapon's state checks.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Rendering;

namespace Battle
{
    public class Hero10Ikkitousen : Weapon
    {
        [Tooltip("统计范围")]
        public float radius = 3;
        [Tooltip("敌人与敌人之间的范围")]
        public float enemyBetweenRadius = 3;
        [Tooltip("嘲讽范围")]
        public float TauntRange = 3;
        [Tooltip("眩晕范围")]
        public float VertigoRange = 3;
        [Tooltip("最大生命护盾比例")]
        public float shiledRate = 0.03f;
        public float firstFireCd = 5;

        [System.NonSerialized]
        public float shieldNum;

        /// <summary>
        /// True until the first Fire; while true, IsStateValid uses firstFireCd instead of the base
        /// checks.
        /// </summary>
        private bool first = true;
        /// <summary>
        /// Cleared by StartFire and set by Fire, so taunt and shield apply once per use.
        /// </summary>
        private bool fired;
        private NavMeshAgent navMeshAgent;
        private Buff shiledDefenceBuff;
        private bool isActiveAndFly;
        /// <summary>
        /// The zero vector is treated as "no cluster": it blocks both the flight and the taunt.
        /// </summary>
        private Vector3 densityPoint;
        private Vector3 controlPoint;
        private Vector3 startPosition;
        public Shield shieldSrc;
        public bool isShowShield;
        /// <summary>
        /// Flight length in seconds; lerpTime counts up to it.
        /// </summary>
        float totalTime = 0.8f;
        float lerpTime;
        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        protected override void Awake()
        {
            base.Awake();
            navMeshAgent = transform.parent.GetComponent<NavMeshAgent>();
            // Subscribed once in Awake, so the handler stays attached across re-enables.
            host.OnShieldBroken += OnShieldBroken;
        }
        protected override void OnEnable()
        {
            base.OnEnable();
            first = true;
            shieldSrc = host.RequireComponent<Shield>();
            isShowShield = false;
        }

        public override void StartFire()
        {
            base.StartFire();
            startPosition = host.GetPosition(GetSeed());
            // The result is dereferenced without a check. IsStateValid returns false when this
            // search finds nothing.
            var target = UnitMgr.Instance.MostSerriedEnemy(host, radius, enemyBetweenRadius);
            densityPoint = target.transform.position;
            controlPoint = Vector3.Lerp(startPosition, densityPoint, .5f);
            isActiveAndFly = densityPoint != Vector3.zero;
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
            var target = UnitMgr.Instance.MostSerriedEnemy(host, radius, enemyBetweenRadius);
            if (first)
                return Time.time - lastFireTime >= firstFireCd && target != null;
            return base.IsStateValid() && target != null;
        }

        public override void Fire()
        {
            first = false;
            lastFireTime = Time.time;
            // Effects wait until fireActionTime has passed since StartFire, and fired keeps them
            // to one application per use.
            if (Time.time - lastStartFireTime >= fireActionTime && !fired)
            {
                fired = true;
                IkkitousenWeaponAttr attr = (IkkitousenWeaponAttr)weaponAttr;
                if (densityPoint != Vector3.zero)
                {
                    // Every land enemy within TauntRange of the host points all its weapons at the
                    // host.
                    var enemies = UnitMgr.Instance.FindUnits(host.OppositionTeam, UnitTag.Land, TargetRule.None, this.TauntRange, host.transform.position);
                    foreach (var unitId in enemies)
                    {
                        foreach (var wp in unitId.unit.weapons)
                        {
                            wp.target = host.UnitId;
                        }
                    }

                    BuffMgr buffMgr = host.RequireComponent<BuffMgr>();
                    RockFirmWeaponAttr buff = host.GetComponentInChildren<RockFirmWeaponAttr>();
                    host.weapons[0].target = null;
                    var health = host.GetComponent<Health>();
                    // For example, max 10000, rate 0.03, attr 100, 4 enemies, buff shield 200 and
                    // buff rate 0.5 give ((300 + 100) × 4 + 200) × 1.5 = 2700. With no enemies,
                    // only the buff shield term remains.
                    shieldNum = (float)(((health.maxHealth * this.shiledRate + attr.shiledNum) * enemies.Count + buff.shieldNum) * (1 + buff.shiledRate));
                    // The previous defence buff is removed first, so at most one is held.
                    if (this.shiledDefenceBuff != null)
                    {
                        buffMgr.RemoveBuff(this.shiledDefenceBuff);
                        this.shiledDefenceBuff = null;
                    }
                    shieldSrc.value = 0;
                    shieldSrc.Init(shieldNum, 0);
                    isShowShield = true;
                    // Uses a 1000-second duration; OnShieldBroken removes it when at least one
                    // enemy is in range.
                    shiledDefenceBuff = buffMgr.AddBuff(new BuffArgs() { type = BuffType.Hero10IkkitousenShield, value = attr.defenceRate, duration = 1000f });
                }
            }
            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }
        public void Update()
        {
            if (isActiveAndFly)
            {
                MoveToEndPos();
            }
        }

        private void MoveToEndPos()
        {
            navMeshAgent.isStopped = false;
            // The host is invincible for the whole flight; the tag is cleared on landing.
            Util.SetTag(ref host.unitTag, UnitTag.Invincible);
            lerpTime += Time.deltaTime;
            // The curve parameter is elapsed over total time: 0.4 s into a 0.8 s flight gives 0.5.
            Vector3 dest = Util.GetBezierPoint(lerpTime / totalTime, startPosition, controlPoint, densityPoint);
            host.transform.position = dest;
            if (lerpTime / totalTime >= 1.0f)
            {
                lerpTime = 0;
                // Warp puts the NavMeshAgent at the end point so the agent agrees with the
                // transform.
                navMeshAgent.Warp(densityPoint);
                Util.UnsetTag(ref host.unitTag, UnitTag.Invincible);
                isActiveAndFly = false;
            }
        }
        void OnShieldBroken()
        {
            isShowShield = false;
            var pos = host.transform.position;
            EzPool.TrySpawn("hero10_shielddie", pos);
            // Searches for land enemies around the host's position at the moment the shield
            // breaks.
            var enemies = UnitMgr.Instance.FindUnits(host.OppositionTeam, UnitTag.Land, TargetRule.None, this.VertigoRange, pos);
            foreach (var unitId in enemies)
            {
                //给与眩晕
                BuffMgr buffMgr = host.RequireComponent<BuffMgr>();
                // The buff removal and shield reset run inside the loop, so they happen only when
                // at least one enemy was found. Each enemy gets a 2-second stun credited to the
                // host.
                buffMgr.RemoveBuff(this.shiledDefenceBuff);
                this.shieldNum = 0;
                unitId.unit.GetComponent<BuffMgr>().AddBuff(new BuffArgs() { type = BuffType.Stun, duration = 2 }, host.UnitId);
            }
        }
    }
}
