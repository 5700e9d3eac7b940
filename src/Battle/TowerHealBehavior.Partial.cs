using UnityEngine;

namespace Battle
{
    public partial class TowerHealBehavior
    {
        /// <summary>
        /// 修理一次: of the own team's other units within weapon range, the one missing the largest
        /// share of its health gets attr.Damage back at once; with healBuffRate a Heal buff of
        /// healBuffRate × that amount per second for healBuffDuration, and with wallShieldRate a
        /// wall shield of wallShieldRate of its max health. The weapon's clip plays meanwhile.
        /// </summary>
        private void HealOne()
        {
            var units = host.unitTeam == UnitTeam.Enemy ? UnitMgr.Instance.enemies : UnitMgr.Instance.friends;
            Health target = null;
            double lostRate = 0;
            foreach (var unit in units)
            {
                if (unit == host || unit.UnitId.IsDead)
                {
                    continue;
                }
                if (Vector2.Distance(unit.transform.position.ToVector2(), transform.position.ToVector2()) > weaponAttr.range)
                {
                    continue;
                }
                var health = unit.GetComponent<Health>();
                if (health != null && health.maxHealth > 0 && (health.maxHealth - health.health) / health.maxHealth > lostRate)
                {
                    lostRate = (health.maxHealth - health.health) / health.maxHealth;
                    target = health;
                }
            }
            if (target == null)
            {
                return;
            }

            var value = attr.Damage;
            target.ChangeHealth(value, out _);
            if (target.TryGetComponent<UnitView>(out var unitView))
            {
                unitView.ShowHeal();
            }
            BattleAgent.Instance.ShowNum(value, target.transform.position, true);
            if (healBuffRate > 0)
            {
                target.RequireComponent<BuffMgr>().AddBuff(new BuffArgs
                {
                    type = BuffType.Heal,
                    value = value * healBuffRate,
                    updateInterval = 1,
                    duration = healBuffDuration,
                }, host.UnitId);
            }
            if (wallShieldRate > 0)
            {
                target.RequireComponent<WallShield>().SetShield((float)target.maxHealth * wallShieldRate);
            }

            var weapon = host.weapons[0];
            anim.TryPlay(weapon.animName);
            this.RunCoroutine(weapon.fireDuration, PlayStand);
        }
    }
}
