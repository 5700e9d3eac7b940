/*
 * Summons a force-field unit from the Effect pool, passing host.transform as parent. The summon
 * gets the host's team and tag, attributes from InitAttr, a BattleAgent entry keyed by instance
 * ID, and a summon animation that switches to stand after 2 seconds.
 */
using Animancer;
using UnityEngine;
using UnityEngine.Extension;

namespace Battle
{
    public class Hero9SummonForcefield : SummonWeapon
    {
        protected override void Summon()
        {
            var summonWeaponAttr = this.weaponAttr as SummonWeaponAttr;
            var hostAttr = host.GetComponent<Attr>();
            EzPool.TrySpawn(summonModel, Vector3.zero, Quaternion.identity, host.transform, go =>
            {
                int sn = go.GetInstanceID();
                var unit = go.RequireComponent<Unit>();
                unit.unitTeam = host.unitTeam;
                unit.unitTag = host.unitTag;
                var attr = go.RequireComponent<Attr>();
                UtilBattle.InitAttr(attr, hostAttr, summonWeaponAttr);
                BattleAgent.Instance.AddBattleInfo(sn, attr.health);
                var anim = go.GetComponentInChildren<NamedAnimancerComponent>();
                anim.TryPlay("summon");
                // Drops invokes left over from the pooled object's earlier use before scheduling a
                // new one.
                anim.CancelInvoke();
                Util.CancelInvokeWhenDestroyed(anim, anim.Invoke(() => anim.TryPlay("stand"), 2));
            }, true, PoolType.Effect);
            lastFireTime = Time.time;
            summoned = true;
        }
    }
}
