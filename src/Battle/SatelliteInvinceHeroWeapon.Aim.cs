using System;
using UnityEngine;

namespace Battle
{
	// 无敌英雄武器
	public partial class SatelliteInvinceHeroWeapon
	{
		/// <summary>
		/// Both base and gun are rotated in world space but measured from their localPosition, so
		/// the aim is right only when their parent sits at the world origin without rotation.
		/// Returns true whatever the angle; callers get no sign that the target was out of reach.
		/// </summary>
		public override bool Aim(Vector3 lookAt)
		{
			// 塔基
			towerBase.transform.rotation = Quaternion.Euler(towerBase.transform.rotation.eulerAngles.x, 
				(float)(Math.Atan2(lookAt.x - towerBase.transform.localPosition.x, lookAt.z - towerBase.transform.localPosition.z) * 180 / Math.PI), 
				towerBase.transform.rotation.eulerAngles.z);

			// 炮筒
			float dist = Vector2.Distance(new Vector2(lookAt.x, lookAt.z), new Vector2(towerGun.localPosition.x, towerGun.localPosition.z));
			// Pitch is atan2 of height over flat distance, so a target 10 up and 10 away gives 45
			// degrees; only the x angle changes, y and z keep their current values.
			towerGun.transform.rotation = Quaternion.Euler((float)(Math.Atan2(lookAt.y - towerGun.localPosition.y, dist)*180/Math.PI), 
															towerGun.transform.rotation.eulerAngles.y,
															towerGun.transform.rotation.eulerAngles.z);
			return true;
		}
	}

}
