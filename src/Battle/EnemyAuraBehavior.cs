/*
 * Drives an enemy that fires and walks like EnemyFireBehavior and also pulses one buff to nearby
 * allies. Every fireRate seconds it finds land units on the Enemy team tagged Aura within range
 * and adds the BuffArgs built in OnEnable, with this host as the source. UpdateAura returns false,
 * so the fire and move steps still run on every frame it is reached.
 */
using UnityEngine;
using Animancer;

namespace Battle
{
    public class EnemyAuraBehavior : EnemyFireBehavior
    {
        public float fireRate = 1f;
        public float duration = 1.2f;
        public BuffType buffType = BuffType.AddDamagePercent;
        public float range = 5f;
        public float auraFrequence = 2f;
        public float value = 2f;

        private float time = 0;
        BuffArgs buffArgs;
        private void OnEnable() {
            float value_ = value;
            if (buffType == BuffType.Shield || buffType == BuffType.Heal) {
                // Shield and Heal values are scaled by the spawner's enemy HP. For example, a
                // value of 2 with an EnemyHp of 500 gives 1000.
                value_ *= Spawner.Instance.EnemyHp;
            }
            buffArgs = new BuffArgs {
                duration = duration,
                type = buffType,
                value = value_,
                updateInterval = auraFrequence
            };
        }
        public override void Update()
        {
            if (base.Pause()) return;
            if (UpdateBlackHoleTraction()) return;
            if (UpdateStun()) return;
            if (UpdateAura()) return;
            if (UpdateEnemyFire()) return;
            UpdateEnemyMove();
        }
        public bool UpdateAura()
        {
            time += Time.deltaTime;
            // The timer is reset to zero rather than reduced by fireRate, so overshoot is dropped.
            // With fireRate 1 at 60 fps, a pulse comes on the first frame at or past one second.
            if (time >= fireRate) {
                var units = UnitMgr.Instance.FindUnits(UnitTeam.Enemy, UnitTag.Land, UnitTag.Aura,
                    TargetRule.None, range, transform.position);
                foreach (var u in units) {
                    BuffMgr buffMgr = u.unit.GetComponent<BuffMgr>();
                    if (buffMgr != null) {
                        buffMgr.AddBuff(buffArgs, host.UnitId, true);
                    }
                }
                time = 0f;
            }
            // Update can continue to UpdateEnemyFire and UpdateEnemyMove because this returns
            // false.
            return false;
        }

    }
}
