/*
 * Beam weapon that sweeps its aim point across the ground instead of tracking one unit. StartFire
 * calls StartSweep, which fixes a start point at the current target and a horizontal direction
 * toward a second unit or a random point. Each Fire then moves the point along that direction,
 * turns the gun after it, drains ammo over time and damages what the beams hit. When the weapon
 * explodes, each unit is damaged at most once per sweep.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle
{ 
	/// <summary>
	/// 激光扫射
	/// </summary>
	public class RaySweepWeapon : RayWeapon
	{
		/// <summary>
		/// Speed of the aim point, in world units per second along dir.
		/// </summary>
		public float sweepSpeed = 1f;

		protected Vector3 targetPos;
		protected Vector3 dir;
		/// <summary>
		/// Units already damaged by blasts during the current sweep; StartSweep clears it.
		/// </summary>
		protected List<UnitId> targets = new List<UnitId>();

		public virtual void StartSweep()
		{
			// Looks for another unit in range, excluding the current target, to sweep toward.
			// target must be set before the sweep starts, because its unit position is read below.
			var target2 = UnitMgr.Instance.FindUnit(targetTeam, targetTag, targetRule, weaponAttr.range, host.transform.position, new List<UnitId>() { target });
			Vector3 target2Pos;
			if (target2 != null)
			{
				target2Pos = target2.unit.transform.position;
			}
			else
			{
				var cutRange = 5;
				var maxCutRange = 10;
				var rotationAngle = Random.Range(0, Mathf.PI * 2);
				// Integer Random.Range excludes its maximum, so cutDis is 5 to 9. The fallback
				// point lies on that ring around the world origin, at a random angle.
				var cutDis = Random.Range(0, maxCutRange - cutRange) + cutRange;
				target2Pos = new Vector3(Mathf.Cos(rotationAngle) * cutDis, 0, Mathf.Sin(rotationAngle) * cutDis);
			}

			var targetPosition = target.unit.transform.position;

			// Flattened to the ground plane and normalized, so the sweep speed does not depend on
			// height or distance.
			dir = target2Pos - targetPosition;
            dir.y = 0;
			dir = dir.normalized;
			this.targetPos = targetPosition;
			this.targets.Clear();
		}
	   
		public override void StartFire()
		{
			base.StartFire();
			StartSweep();
		}

		public override void Fire()
		{
			// Ammo is seconds of beam time. It drains by frame time, and the weapon stops and
			// reloads when it runs out.
			weaponAttr.ammo -= Time.deltaTime;
			if (weaponAttr.ammo <= 0)
			{
				weaponAttr.ammo = 0;
				StartReload();

				// 武器弹药耗尽，停止开火
				StopFire();
				return;
			}

            // Aim's result is ignored, so the beams keep firing while the gun lags behind the
            // moving point.
            Aim(this.targetPos);

            this.targetPos += sweepSpeed * Time.deltaTime * dir;

            // Computed once per frame, so every beam can deal damage in the same frame once the
            // cooldown has passed.
            bool canDamage = lastFireTime + weaponAttr.fireRate <= Time.time;
            for (var i = 0; i < bulletCount; i++)
			{
				// Beam i uses muzzle i and pooled beam object i. Rays go along the gun's forward
				// direction, not straight at targetPos.
				var outter = outters[i];
				if (!string.IsNullOrEmpty(this.bullet))
				{
					if (bulletGoList[i] != null)
					{
						bulletGoList[i].SetActive(true);
					}

					// aim
					if (Physics.Raycast(outter.position, towerGun.forward, out var hit, 500f, bulletLayerMask))
					{
						// bullet
						if (bulletPsrList != null)
						{
							bulletPsrList[i].lengthScale = (Vector3.Distance(outter.position, hit.point));
							bulletPsrList[i].transform.position = outter.position;
							bulletPsrList[i].transform.LookAt(hit.point);
						}

						// The per-hit impact is spawned from the pool only while the pool is not
						// hiding nodes.
						if (!EzPool.Instance.enableHideNode)
						{
							EzPool.TrySpawn(impact, hit.point, null, false);
						}
						if (canDamage)
						{
							OnBulletHit(hit, towerGun.rotation, i);
							lastFireTime = Time.time;
						}
                    }
				}
			}
        }

		public override void OnBulletHit(RaycastHit hit, Quaternion rotate, int bulletIndex)
		{
			// Blast damage ignores target tags and skips units already in targets, so each unit is
			// damaged once per sweep. The direct-hit branch damages on every cooldown tick. No
			// impact object is shown, unlike the base version.
			if (weaponAttr.exploseRange > 0)
			{
				var exploseRange = weaponAttr.exploseRange;
				// Sphere Raycast.
				var someCount = Physics.OverlapSphereNonAlloc(hit.point, exploseRange, colliders, bulletLayerMask);
				for (var i = 0; i < someCount; i++)
				{
					if (i >= colliders.Length)
					{
						break;
					}

					var someUnit = colliders[i].GetComponentInParent<Unit>();
					if (someUnit != null && !targets.Contains(someUnit.UnitId))
					{
						targets.Add(someUnit.UnitId);
						DamageTarget(someUnit.UnitId);
					}
				}
			}
			else
			{
				var hited = hit.collider.gameObject.GetComponent<Unit>();
				if (hited != null && (hited.unitTag & targetTag) != 0)
				{
					DamageTarget(hited.UnitId);
				}
			}
		}

		/// <summary>
		/// Turns the turret the same way as RayWeapon.Aim, at most aimRotateSpeed degrees per
		/// second.
		/// </summary>
		public override bool Aim(Vector3 targetVector)
		{
			var aimRotateRange = weaponAttr.aimRotateSpeed * Time.deltaTime;
			var aimRotation = Quaternion.LookRotation(targetVector - towerGun.position);
			if (towerBase)
			{
				Vector3 euler = aimRotation.eulerAngles;

				Quaternion baseRotation = Quaternion.Euler(0, euler.y, 0);
				towerBase.rotation = Quaternion.RotateTowards(towerBase.rotation, baseRotation, aimRotateRange);

				Quaternion gunRotation = Quaternion.Euler(euler.x, 0, 0);
				towerGun.localRotation = Quaternion.RotateTowards(towerGun.localRotation, gunRotation, aimRotateRange);
			}
			else
			{
				towerGun.rotation = Quaternion.RotateTowards(towerGun.rotation, aimRotation, aimRotateRange);
			}
			return Quaternion.Angle(aimRotation, towerGun.rotation) < aimDir;

		}
	}
}
