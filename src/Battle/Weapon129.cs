/*
 * Weapon that never fires by itself, because IsStateValid is always false. It acts only when
 * TrySpawnBullet is called. In commander mode, with probability triggerRate, that call spawns a
 * SpringProjectile at the first muzzle aimed at the given unit. An explicit damage value is stored
 * per projectile in damageDict, and OnBulletHit uses it on impact; without one, the hit goes
 * through DamageTarget.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 砸柱机炮
    /// </summary>
    public class Weapon129 : RangeWeapon
    {
        /// <summary>
        /// 指挥官技能的触发概率
        /// </summary>
        public float triggerRate;

        /// <summary>
        /// 装弹的弹头的预制体，Init方法有使用
        /// </summary>
        protected override System.Type DefaultBulletType => typeof(SpringProjectile);

        /// <summary>
        /// 处理技能发动概率的方法
        /// </summary>
        /// <returns></returns>
        public override bool TryTrigger()
        {
            // Random.Range(0, 100) gives 0..99, so with triggerRate 0.3 the values 0..30 pass, 31
            // chances in 100.
            return attr.specCommander && Random.Range(0, 100) <= triggerRate * 100;
        }

        /// <summary>
        /// 这个是来处理某种武器的状态，在配置武器时若符合相应的条件才允许进行攻击
        /// </summary>
        /// <returns></returns>
        public override bool IsStateValid()
        {
            return false;
        }

        /// <summary>
        /// 生成子弹
        /// </summary>
        /// <param name="weaponTarget">受攻击的目标</param>
        /// <param name="damage">子弹伤害</param>
        public void TrySpawnBullet(UnitId weaponTarget, float? damage = null)
        {
            // 当不符合TryTrigger方法时导致发动概率的条件满足，则退出该方法，无法生成子弹
            if (!TryTrigger())
            {
                return;
            }

            // 设置子弹生成的坐标，子弹预制体，和起始攻击单位
            EzPool.TrySpawn(this.Bullet, outters[0].position, Quaternion.identity, null, bulletGo =>
            {
                // 搜索对象中的SpringProjectile组件，来使用其中的Init方法
                var projectile = bulletGo.RequireComponent<SpringProjectile>();
                // 可看Init方法，设置折线变化的点数为 4 和目标
                projectile.Init(this, weaponTarget, 4);
                if (damage != null)
                {
                    // OnBulletHit方法需要
                    this.damageDict[projectile] = damage.Value * weaponAttr.damageRate;
                }
                else
                {
                    // Removing the entry keeps a projectile object handed out again by the pool
                    // from carrying a value from an earlier spawn.
                    this.damageDict.Remove(projectile);
                }
            }, true, PoolType.Effect);
        }

        /// <summary>
        /// Projectile基础
        /// </summary>
        /// <param name="projectile">子弹对象</param>
        /// <param name="position">子弹位置</param>
        /// <param name="unit">攻受击对象</param>
        public override void OnBulletHit(Projectile projectile, Vector3 position, UnitId unit)
        {
            // The impact spawns even when the unit is already dead; only the damage is skipped.
            SpawnImpact(position, Quaternion.identity, unit.IsDead);
            if (!unit.IsDead)
            {
                if (this.damageDict.TryGetValue(projectile, out float damage))
                {
                    BattleAgent.Instance.DamageTarget(host.UnitId, unit, damage);
                }
                else
                {
                    DamageTarget(unit);
                }
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Hides the host's "electric" child, when it exists, whenever the weapon is enabled.
            var electricGo = Util.FindObject(host.gameObject, "electric");
            if (electricGo)
            {
                electricGo.SetActive(false);
            }

            // Clears per-projectile damage left over from before the weapon was disabled.
            damageDict.Clear();
        }

        private Dictionary<Projectile, float> damageDict = new Dictionary<Projectile, float>();
    }
}
