/*
 * Holds a starting and a current reload speed bonus; Reset zeroes only the current one.
 */
using UnityEngine;

namespace Battle
{
	// 卫星塔的加成武器
	public class SatelliteMainTowerBuffWeaponAttr
	{
		public float initReloadSpeedRate; // 装填速度加成
		public float reloadSpeedRate; // 当前装填速度加成

		public void Reset()
		{
			this.reloadSpeedRate = 0f;
		}
	}
}
