/*
 * Applies a passive bonus each time the weapon is enabled. Part of the host's attack is turned
 * into extra shield amount on this weapon's RockFirmWeaponAttr, and defenceRate is added to the
 * host's rockFirmDefense. Hero10Parclose reads that shield amount when it raises its barrier.
 */
using UnityEngine;

namespace Battle
{
    // 磐石之阵
    public class Hero10RockFirm : Weapon
    {

        [Tooltip("转化攻击力系数")]
        public float attackPowerCoefficient = 5;

       
       
        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        protected override void Awake()
        {
            base.Awake();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            
            // Example: Damage 40, attackRate 0.5 and coefficient 5 add floor(100) = 100. Each
            // enable adds again.
            RockFirmWeaponAttr att = (RockFirmWeaponAttr) this.weaponAttr;
            Attr attr = host.GetComponent<Attr>();
            //护盾量 = 原本的护盾量 + (物理攻击力 * 转化系数)
            att.shieldNum += Mathf.Floor(attr.Damage * att.attackRate * attackPowerCoefficient);
            //防御力 = 原本的防御力 + 增加的防御力系数
            attr.rockFirmDefense += att.defenceRate;
        }
    }
}
