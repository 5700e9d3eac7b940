/*
 * Ray weapon that can fire only in commander mode and deals weaponAttr.damageRate ×
 * weaponAttr.damage × attr.attack per hit.
 */
using UnityEngine;

namespace Battle
{
	// 横扫射线炮
    public class Weapon130 : RayWeapon
    {
	    public override bool CanFire()
	    {
		    if (!attr.specCommander)
		    {
			    return false;
		    }
		    
		    return base.CanFire();
	    }

		public override void DamageTarget(UnitId unit)
		{
			float damage = weaponAttr.damageRate * weaponAttr.damage;
			damage *= attr.attack;
			BattleAgent.Instance.DamageTarget(host.UnitId, unit, damage);
		}
    }
}
