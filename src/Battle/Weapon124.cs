/*
 * Commander-only sweeping beam. It is usable once fireRate / speed has passed since the last
 * firing frame. StartFire gets one pooled beam and records where the target stands. Fire draws a
 * flat 100-unit beam toward that point and, on its first frame only, box-casts along it and
 * damages every Unit found. StopFire returns the beam to the pool.
 */
using UnityEngine;

namespace Battle
{
	// 锋利轨道炮
	public class Weapon124 : RangeWeapon
	{
		/// <summary>
		/// The z half-extent is half of maxLength, so the box covers the beam's whole length.
		/// </summary>
		public Vector3 halfSize = new Vector3(0.5f, 1.5f, maxLength / 2);
		public float damageRate;

		private GameObject bulletGo;
		private ParticleSystemRenderer bulletPsr;
		private bool hited;
		private Vector3 targetPosition;
		public static readonly float maxLength = 100;
		public override bool IsStateValid()
		{
			if (!attr.specCommander)
			{
				return false;
			}
			return Time.time - lastFireTime >= weaponAttr.fireRate / attr.speed;
		}

		public override void StartFire()
		{
			base.StartFire();
			if (bulletGo == null)
			{
				EzPool.TrySpawn(bullet, Vector3.zero, go =>
				{
					bulletGo = go;
					bulletPsr = bulletGo.GetComponent<ParticleSystemRenderer>();
				});
			}

			targetPosition = target.unit.transform.position;
			hited = false;
		}

		public override void Fire()
		{
			 // This is set on every firing frame, so the cooldown in IsStateValid counts from the
			 // last frame of the sweep.
			 lastFireTime = Time.time;
			if (bulletGo == null)
			{
				return;
			}
			if (Time.time - lastStartFireTime >= fireDuration)
			{
				StopFire();
				return;
			}

			bulletGo.SetActive(true);
			var startPos = outters[0].transform.position;
			bulletPsr.transform.position = startPos;
			// The aim point is raised or lowered to muzzle height so the beam stays horizontal.
			targetPosition.y = startPos.y;
			bulletPsr.transform.LookAt(targetPosition);
			bulletPsr.lengthScale = maxLength;

			if (!hited)
			{
				// The box is centred on the middle of the beam and swept upward by maxLength.
				var center = (targetPosition - startPos).normalized * (maxLength / 2) + startPos;
				var rotation = Quaternion.LookRotation(targetPosition - startPos);
				int count = Physics.BoxCastNonAlloc(center, halfSize, Vector3.up, raycastHits,
					rotation, maxLength, bulletLayerMask);
				for (int i = 0; i < count && i < raycastHits.Length; i++)
				{
					var unit = raycastHits[i].collider.GetComponent<Unit>();
					if (unit != null)
					{
						// Each hit takes attr.damage × attr.attack × damageRate.
						BattleAgent.Instance.DamageTarget(host.UnitId, unit.UnitId, attr.damage * attr.attack * damageRate);
					}
				}

				// This makes each firing deal damage once, no matter how many frames the beam
				// stays drawn.
				hited = true;
			}
		}

		public override void StopFire()
		{
			base.StopFire();
			if (bulletGo)
			{
				EzPool.Despawn(bulletGo);
				bulletGo = null;
				bulletPsr = null;
			}
		}
	}
}
