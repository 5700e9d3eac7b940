/*
 * A melee burst followed by a return trip. Once fireActionTime has passed, the first Fire call
 * damages every target within skill2Args[0] of the weapon for skill2Args[1] and plays sound and
 * impact. After fireDuration, the host's NavMeshAgent is sent back to its defence starting
 * position. Firing stops only when the agent arrives.
 */
using Animancer;
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
    // 3号火焰炮
    public class Hero3BurningWeapon : MeleeWeapon
    {
        HeroAttr heroAttr;
        float? hostRaduis;
        bool isGohome;

        protected override void Awake()
        {
            base.Awake();
            heroAttr = host.GetComponent<HeroAttr>();
            anim = host.GetComponentInChildren<NamedAnimancerComponent>();
        }

        public override void StartFire()
        {
            base.StartFire();
            isGohome = false;
        }

        public override void Fire()
        {
            if (!fired && Time.time - lastStartFireTime >= fireActionTime)
            {
                // Damage is the flat skill2Args[1] value, not scaled by the host's attack.
                foreach (var unitId in UnitMgr.Instance.FindUnits(targetTeam, targetTag, targetRule, heroAttr.skill2Args[0], transform.position))
                {
                    BattleAgent.Instance.DamageTarget(host.UnitId, unitId, heroAttr.skill2Args[1]);
                }

                TryPlayFireSound();

                if (!string.IsNullOrEmpty(impact))
                {
                    var trans = host.transform;
                    // The impact effect is placed one unit in front of the host.
                    EzPool.TrySpawn(impact, trans.position + trans.forward);
                }

                fired = true;
            }

            var agent = host.GetComponent<NavMeshAgent>();
            // Runs once per activation because isGohome is set. Without a HeroDefenseBehavior, the
            // agent keeps its current destination.
            if (Time.time - lastStartFireTime >= fireDuration && !isGohome)
            {
                agent.isStopped = false;
                if (host.TryGetComponent(out HeroDefenseBehavior bheavior))
                {
                    agent.destination = bheavior.initPosition;
                }
                isGohome = true;
                // lastFireTime is set when the return starts, so the cooldown counts from then
                // rather than from arrival.
                lastFireTime = Time.time;
                anim.TryPlay("run");
            }

            // Waiting for pathPending prevents a stale remainingDistance from ending the trip
            // early; arrival is within 0.5 units.
            if(isGohome && !agent.pathPending && agent.remainingDistance < 0.5)
            {
                StopFire();
                anim.TryPlay("stand");
                isGohome = false;
            }
        }
    }
}
