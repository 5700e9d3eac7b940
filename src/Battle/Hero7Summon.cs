/*
 * Spawns summonCount pooled copies of summonModel at the weapon's position. Each joins the host's
 * team and tag, is registered in the matching team list and takes attributes derived from the
 * host. Its behaviour and navigation stay off for 3 seconds and are then turned back on. After the
 * loop, lastFireTime and summoned record the use.
 */
using Animancer;
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
    public class Hero7Summon : SummonWeapon
    {
        protected override void Summon()
        {
            float perAngle = 60 * Mathf.Deg2Rad;
            var hostAttr = host.GetComponent<Attr>();
            var summonWeaponAttr = weaponAttr as SummonWeaponAttr;
            for (int i = 0; i < summonWeaponAttr.summonCount; i++)
            {
                EzPool.TrySpawn(summonModel, gameObject.transform.position, (o) =>
                {
                    var unit = o.RequireComponent<Unit>();
                    unit.unitTeam = host.unitTeam;
                    unit.unitTag = host.unitTag;
                    // Attributes come from the host's Attr combined with the summon settings.
                    UtilBattle.InitAttr(o.RequireComponent<Attr>(), hostAttr, summonWeaponAttr);
                    if (host.unitTeam == UnitTeam.Enemy)
                    {
                        UnitMgr.Instance.AddEnemy(o);
                    }
                    else
                    {
                        UnitMgr.Instance.AddFriend(o);
                    }
                    var unitBehavior = o.RequireComponent<HeroDefenseBehavior>();
                    unitBehavior.enabled = false;
                    var navMeshAgent = o.GetComponent<NavMeshAgent>();
                    navMeshAgent.stoppingDistance = 2.5f;
                    // Movement speed copies the host's speed.
                    navMeshAgent.speed = (hostAttr.speed);
                    // Navigation and behaviour start disabled so the summon stands still, playing
                    // "stand", until the 3 second timer turns both back on.
                    navMeshAgent.enabled = false;
                    var anim = o.GetComponentInChildren<NamedAnimancerComponent>();
                    anim.TryPlay("stand");
                    TimerMgr.Instance.LerpCalc(new LocalTimer() { seconds = 3 }, null, () =>
                    {
                        navMeshAgent.enabled = true;
                        unitBehavior.enabled = true;
                    });
                }, true);
            }
            // The cooldown starts when the summons are requested, not when their callbacks run.
            lastFireTime = Time.time;
            summoned = true;
        }
    }
}
