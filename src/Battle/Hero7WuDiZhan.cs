/*
 * Makes the host bounce between melee targets. StartFire makes the host invincible, shows the
 * trail and starts the hit count. Fire then runs a two-step loop for each hit. Step 1 teleports
 * the host onto the current target and starts the attack animation. Step 2 waits fireActionTime to
 * deal damage, then waits out the hit's duration before picking the next target. StartFire must
 * run first because it resets the step, count and timestamps that Fire reads, and StopFire trades
 * invincibility for a hide buff and a crit-rate buff.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Extension;
using UnityEngine.AI;

namespace Battle
{
    public class Hero7WuDiZhan : MeleeWeapon
    {
        /// <summary>
        /// Radius used both by CheckTarget and when choosing each next bounce target.
        /// </summary>
        public float bounceRange = 5;
        public GameObject Trail;
        int count;
        int step;

        private NavMeshAgent navMeshAgent;
        private Buff invincibleBuff;

        /// <summary>
        /// Resolved in Awake from the host's children; Fire calls TrySpawnBullet on it at each hit.
        /// </summary>
        private Weapon129 weapon129;

        protected override void Awake()
        {
            base.Awake();
            weapon129 = host.GetComponentInChildren<Weapon129>();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            Trail.SetActive(false);
        }

        /// <summary>
        /// Looks up the host's NavMeshAgent on first use and caches it.
        /// </summary>
        NavMeshAgent NavMeshAgent
        {
            get
            {
                if (navMeshAgent == null)
                {
                    navMeshAgent = host.GetComponent<NavMeshAgent>();
                }
                return navMeshAgent;
            }
        }

        public override void StartFire()
        {
            step = 1;
            fired = false;
            isFiring = true;
            count = ((WuDiZhanWeaponAttr)weaponAttr).bounceCount;
            lastStartFireTime = Time.time;
            anim.TryPlay("run");
            // The agent is disabled for the whole sequence so that Fire can write the host's
            // transform position directly without the agent driving it.
            NavMeshAgent.enabled = false;
            // The buff handle is kept so StopFire can remove exactly this buff; its duration of
            // 100 only matters if StopFire is never reached.
            invincibleBuff = host.GetComponent<BuffMgr>().AddBuff(new BuffArgs
            {
                type = BuffType.Invincible,
                duration = 100,
            }, host.UnitId);
            Trail.SetActive(true);
        }

        public override void StopFire()
        {
            isFiring = false;
            anim.TryPlay(standAnimName);
            NavMeshAgent.enabled = true;
            var attr = (WuDiZhanWeaponAttr)weaponAttr;
            var buffMgr = host.GetComponent<BuffMgr>();
            float dur = attr.hideDuration;
            // 取消无敌
            buffMgr.RemoveBuff(invincibleBuff);
            // 施加匿踪 buff
            buffMgr.AddBuff(new BuffArgs
            {
                type = BuffType.Hero7Hide,
                duration = dur,
            }, host.UnitId);
            // 施加暴击加成 buff (与匿踪同时长)
            buffMgr.AddBuff(new BuffArgs
            {
                type = BuffType.CritRate,
                value = attr.critRate,
                duration = dur,
            }, host.UnitId);
            Trail.SetActive(false);
        }

        /// <summary>
        /// Compares the distance between the ToVector2 forms of the target's and this weapon's
        /// positions with bounceRange.
        /// </summary>
        public override bool CheckTarget()
        {
            return (target.unit.transform.position.ToVector2() - transform.position.ToVector2()).magnitude <= bounceRange;
        }

        UnitId FindTarget()
        {
            // The first search passes the current target in a list so that another unit in range
            // is preferred; the null fallback lets the same unit be hit again when it is the only
            // one left.
            var newTarget = UnitMgr.Instance.FindUnit(targetTeam, targetTag, targetRule, bounceRange, host.transform.position, new List<UnitId> { target });
            if (newTarget == null)
            {
                // 优先选择非此单位
                newTarget = UnitMgr.Instance.FindUnit(targetTeam, targetTag, targetRule, bounceRange, host.transform.position, null);
            }
            return newTarget;
        }

        public override void DamageTarget(UnitId unit)
        {
            // Example: attr.damage 10, damageRate 1.5 and weapon damage 5 give 20, then
            // attr.attack 2 makes 40.
            float damage = attr.damage * weaponAttr.damageRate + weaponAttr.damage;
            damage *= attr.attack;
            BattleAgent.Instance.DamageTarget(host.UnitId, unit, damage);
        }

        public override void Fire()
        {
            if (step == 1)
            {
                fired = false;
                // The target's height is replaced by the host's so the host lands level and faces
                // it without tilting.
                var targetPos = target.unit.transform.position; targetPos.y = host.transform.position.y;
                var tr = host.transform;
                tr.LookAt(targetPos); tr.position = targetPos;
                anim.TryPlay(animName, 0.2f);
                // Resetting lastStartFireTime here times step 2 from the moment of arrival.
                lastStartFireTime = Time.time;
                step = 2;
            }
            else if (step == 2)
            {
                if (!fired && Time.time - lastStartFireTime >= fireActionTime)
                {
                    fired = true;
                    DamageTarget(target);
                    // The bullet gets the value before attr.attack is applied, e.g. 20 rather than
                    // 40 in the DamageTarget example.
                    weapon129.TrySpawnBullet(target, attr.damage * weaponAttr.damageRate + weaponAttr.damage);
                    lastFireTime = Time.time;
                }
                float duration = fireDuration;
                // Hits with more bounces left use half of fireDuration: bounceCount 3 and
                // fireDuration 1 give waits of 0.5, 0.5 and then 1 on the last hit.
                if (count > 1)
                {
                    duration = fireDuration / 2;
                }
                if (Time.time - lastStartFireTime >= duration)
                {
                    // When count reaches zero the sequence ends before any new target is searched.
                    count--;
                    if (count <= 0)
                    {
                        StopFire();
                        return;
                    }
                    target = FindTarget();
                    if (target == null)
                    {
                        StopFire();
                        return;
                    }
                    // Going back to step 1 makes the next tick teleport to the new target.
                    step = 1;
                    anim.TryPlay("run");
                }
            }
        }
    }
}
