/*
 * Laser weapon variant that, when a beam starts, clears earlier lasers and targets, links the
 * first outter's position to the current target, and deals one instant hit. Boss-tagged units take
 * a fixed amount; other units take a share of their max health.
 */
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 15号武器专用雷射武器。
    /// </summary>
    public class Skin15RayWeapon : LaserWeapon
    {
        public float m_fixDamage = 10000f;
        public float m_maxHpPercent = 0.1f;

        protected override void StartSetLayer()
        {
            this.lasers.Clear();
            this.targets.Clear();

            var ctor = new LaserConnector
            {
                position = this.outters[0].transform.position,
            };

            var ctor2 = new LaserConnector
            {
                unitId = this.target,
            };
            AddLaser(ctor, ctor2);

            if (!target.IsDead) 
            {
                var health = target.unit.GetComponent<Health>();
                if (health)
                {
                    float damage = 0f;
                    if (target.unit.unitTag.HasFlag(UnitTag.Boss))
                    {
                        damage = this.m_fixDamage;
                    }
                    else
                    {
                        // With m_maxHpPercent 0.1 and maxHealth 5000, the hit deals 500.
                        damage = this.m_maxHpPercent * (float)health.maxHealth;
                    }

                    BattleAgent.Instance.DamageTarget(host.UnitId, target, damage, false);
                }
            }

            // Setting lastFireTime to now restarts the fire-rate cooldown checked in IsStateValid,
            // and the ammo count is emptied.
            this.lastFireTime = Time.time;
            this.weaponAttr.ammo = 0;
        }

    }
}
