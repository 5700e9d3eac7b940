using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Battle helpers for summons.
    /// </summary>
    public static class UtilBattle
    {
        /// <summary>
        /// A summon fights with its summoner's stats. Its health is the weapon's health plus
        /// healthDamageRate of the summoner's damage, e.g. 500 + 0.5 × 200 = 600, and its Health
        /// component, if it has one, starts full at that value.
        /// </summary>
        public static void InitAttr(Attr attr, Attr hostAttr, SummonWeaponAttr summonWeaponAttr)
        {
            attr.Reset();
            attr.damage = hostAttr.damage;
            attr.attack = hostAttr.attack;
            attr.speed = hostAttr.speed;
            attr.critRate = hostAttr.critRate;
            attr.critDamage = hostAttr.critDamage;
            attr.health = summonWeaponAttr.health + hostAttr.Damage * summonWeaponAttr.healthDamageRate;
            if (attr.TryGetComponent<Health>(out var health))
            {
                health.SetHealth(attr.health);
            }
        }
    }
}
