/*
 * A melee crit strike that hits once as a guaranteed crit, then sends a follow-up Weapon129 bullet
 * whose damage is scaled by crit damage.
 */
using Animancer;
using UnityEngine;

namespace Battle
{
    public class Hero7CritWeapon : MeleeWeapon
    {
        private Weapon129 weapon129;

        protected override void Awake()
        {
            base.Awake();
            weapon129 = host.GetComponentInChildren<Weapon129>();
        }
        public override bool TryTrigger()
        {
            // Range yields 0 to 99, so critRate 0.3 passes on 0 to 30.
            return UnityEngine.Random.Range(0, 100) <= host.GetComponent<Attr>().critRate *100;
        }

        public override void DamageTarget(UnitId unit)
        {
            var damage = attr.damage;
            damage = damage * attr.attack;
            var crit = attr.critRate;
            // critRate is raised only for this damage call to force a crit, then restored.
            attr.critRate = 100;
            BattleAgent.Instance.DamageTarget(host.UnitId, unit, damage);
            attr.critRate = crit;

            weapon129.TrySpawnBullet(unit, 
                damage * (attr.critDamage + table.Config.Instance.GetCommon().Crit));
            }

        }
}
