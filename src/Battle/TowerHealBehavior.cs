/*
 * Runs a tower's periodic heal on a timer scaled by the unit's speed attribute. Awake caches the
 * first weapon's WeaponAttr, and its reloadTime sets the heal period. Update skips the frame when
 * the tower is paused, pulled by a black hole or stunned; otherwise it advances the timer. With a
 * combo rate above zero, a successful roll refills the timer so the next frame heals again, and
 * the hitCombo flag prevents two combos in a row.
 */
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 塔维修类型的塔行为
    /// 自动维修周围所有部队
    /// </summary>
    public partial class TowerHealBehavior : BaseBehavior
    {
        /// <summary>
        /// 提升血量速度的buff值
        /// </summary>
        public float healBuffRate;

        /// <summary>
        /// 护盾的百分比
        /// </summary>
        public float wallShieldRate;

        /// <summary>
        /// 提升血量速度的buff持续时间
        /// </summary>
        public float healBuffDuration = 4;

        /// <summary>
        /// 武器属性
        /// </summary>
        private WeaponAttr weaponAttr;

        /// <summary>
        /// 计时
        /// </summary>
        private float time;

        /// <summary>
        /// AWake 维修塔行为
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            Weapon weapon = host.weapons[0];
            weaponAttr = weapon.GetComponent<WeaponAttr>();
        }


        /// <summary>
        /// Update
        /// </summary>
        private void Update()
        {
            if (Pause())
            {
                return;
            }

            if (UpdateBlackHoleTraction())
            {
                return;
            }

            if (UpdateStun())
            {
                return;
            }

            // 塔 修理
            UpdateTowerHeal();
        }

        /// <summary>
        /// 修理塔
        /// </summary>
        public bool UpdateTowerHeal()
        {
            // Scaling by attr.speed shortens the period: with reloadTime 2 and speed 2, a heal
            // fires after about one second.
            time += Time.deltaTime * attr.speed;
            float reloadTimer = weaponAttr.reloadTime;
            if (time > reloadTimer)
            {
                // 触发修理效果
                HealOne();

                // 重置时间
                time = 0;

                // 暴击连击
                if (attr.comboRate > 0)
                {
                    // Random.Range with ints excludes 100, so rand is 0 to 99; comboRate 0.25
                    // leaves 25 of 100 values below 25, a 25% chance.
                    int rand = Random.Range(0, 100);
                    if (!attr.hitCombo && rand < attr.comboRate * 100)
                    {
                        // 暴击 开始CD
                        time = reloadTimer;
                        attr.hitCombo = true;
                    }
                    else
                    {
                        // 结束暴击
                        attr.hitCombo = false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 播放待机动画
        /// </summary>
        private void PlayStand()
        {
            anim.TryPlay(Anim.stand);
        }
    }
}
