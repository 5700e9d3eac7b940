/*
 * A melee basic attack that never crits and sends a Weapon129 bullet after each hit. It is always
 * ready while the host has the Hero7Hide buff.
 */
using Animancer;
using UnityEngine;

namespace Battle
{
    public class  Hero7NormalWeapon : MeleeWeapon
    {
        private BuffMgr buffMgr;
        private Weapon129 weapon129;
        protected override void Awake()
        {
            base.Awake();
            weapon129 = host.GetComponentInChildren<Weapon129>();
        }

        public override bool IsStateValid()
        {

            if (buffMgr == null)
            {
                // The BuffMgr is fetched on first use.
                buffMgr = host.GetComponent<BuffMgr>();
            }
            if (buffMgr.HasBuff(BuffType.Hero7Hide))
            {
                return true;
            }

            // The cooldown shrinks with speed; for example, fireRate 1.2 at speed 1.5 gives 0.8
            // seconds.
            return Time.time - lastFireTime >= weaponAttr.fireRate / attr.speed;
        }

        public override void DamageTarget(UnitId unit)
        {
            var damage = attr.damage;
            damage = damage * attr.attack;
            var crit = attr.critRate;
            // critRate is zeroed only for this call so the hit cannot crit, then restored.
            attr.critRate = 0;
            BattleAgent.Instance.DamageTarget(host.UnitId, unit, damage);
            attr.critRate = crit;
            weapon129.TrySpawnBullet(unit);
        }
    }
}
