/*
 * Beam weapon that spawns an optional start effect at the first muzzle and drops its target
 * whenever firing stops.
 */
using UnityEngine;

namespace Battle
{
	public class RayWeaponBoss : RayWeapon
	{
		public string fireEffect;

		public override void StartFire()
		{
			base.StartFire();
			if (!string.IsNullOrEmpty(this.fireEffect))
			{
				EzPool.TrySpawn(this.fireEffect, this.outters[0].position);
			}
		}

		public override void StopFire()
		{
			base.StopFire();
			this.target = null;
		}
	}
}
