/*
 * Howitzer whose Update only advances reloading. In commander mode reloading runs five times
 * faster, and commander damage is multiplied by an extra damageRate.
 */
namespace Battle
{
    // 横扫榴弹炮
    public class Weapon126 : RangeWeapon
    {
        /// <summary>
        /// 指挥官技能的伤害增益比例
        /// </summary>
        public float damageRate;

        protected override string Bullet => attr.specCommander ? "tracerbullet1" : bullet;
        protected override string Impact => attr.specCommander ? "sbombhit1" : impact;

        #region 构造方法

        protected override void Update()
        {
            // 技能的只是换弹速度增加
            var scale = attr.speed;
            if (attr.specCommander)
            {
                // Example: weaponAttr.reloadTime 2 with attr.speed 1 reloads in about 0.4 s in
                // commander mode instead of 2 s.
                scale *= 5;
            }

            if (weaponAttr.ammo <= 0)
            {
                reloadTime += UnityEngine.Time.deltaTime * scale;

                if (reloadTime >= weaponAttr.reloadTime)
                {
                    reloadTime = 0;
                    weaponAttr.ammo = weaponAttr.maxAmmo;
                }
            }
        }

        #endregion


        public override void DamageTarget(UnitId unit)
        {
            //技能的伤害改为从aimsconfig中读取参数
            if (!attr.specCommander)
            {
                base.DamageTarget(unit);
                return;
            }

            // The commander damage is attr.damage × weaponAttr.damageRate × attr.attack ×
            // damageRate.
            float damage = attr.damage * weaponAttr.damageRate * attr.attack * damageRate;
            BattleAgent.Instance.DamageTarget(host.UnitId, unit, damage);
        }
    }
}
