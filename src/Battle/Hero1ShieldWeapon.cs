/*
 * A self-targeted shield skill. Readiness is a cooldown of skill1Args[0] seconds, and starting
 * fire gives the host a Shield of skill1Args[1]. When the host reports its shield broken,
 * commander-spec hosts with a positive brokenDamageRate also spawn an explosion. The explosion
 * damages opposing land units within shieldBrokenRange of the host.
 */
using UnityEngine;

namespace Battle
{
    // 护盾武器
    public class Hero1ShieldWeapon : Weapon
    {
        public int shieldBrokenRange = 5;
        public float brokenDamageRate;
        HeroAttr heroAttr;
        Health health;

        protected override void Awake()
        {
            base.Awake();
            heroAttr = host.GetComponent<HeroAttr>();
            health = host.GetComponent<Health>();

            // The handler is subscribed once in Awake, so shield breaks are handled even when this
            // weapon is not firing.
            host.OnShieldBroken += OnShieldBroken;
        }

        public override bool IsStateValid()
        {
            // The comparison is strict: with skill1Args[0] at 10, the skill is ready only after
            // more than 10 seconds.
            return Time.time - lastFireTime > heroAttr.skill1Args[0];
        }

        public override bool CheckTarget()
        {
            return true;
        }

        public override bool CanUse(float alertRange1, float alertRange2)
        {
            // Targets the host itself so the weapon passes base targeting without looking for
            // enemies.
            target = host.UnitId;
            return IsStateValid();
        }

        public override bool CanFire()
        {
            return IsStateValid();
        }

        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        public override void StartFire()
        {
            base.StartFire();
            host.RequireComponent<Shield>().Init(heroAttr.skill1Args[1], 0);
        }

        private void OnShieldBroken()
        {
            if (attr.specCommander && brokenDamageRate > 0)
            {
                var position = host.transform.position;
                EzPool.TrySpawn("shieldexploded", position);
                var units = UnitMgr.Instance.FindUnits(host.OppositionTeam, UnitTag.Land, TargetRule.None,
                    shieldBrokenRange, position);
                foreach (var unit in units)
                {
                    // Example: damage 100, brokenDamageRate 0.5 and attack 1.2 deal 60 to each
                    // unit hit.
                    var damage = attr.damage * brokenDamageRate * attr.attack;
                    BattleAgent.Instance.DamageTarget(host.UnitId, unit, damage);
                }
            }
        }
    }
}
