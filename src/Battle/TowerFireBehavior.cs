/*
 * Tower auto-attack: after pause, black-hole traction and stun checks, it looks for a fireable
 * weapon at most once every checkDt (0.1) seconds, starting at a random index and wrapping round.
 * It keeps calling Fire while the weapon is firing, drops it when it can no longer fire, and
 * otherwise starts firing once Aim succeeds. Update and OnEnable are virtual so subclasses can
 * extend them.
 */
using Animancer;
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
	//自动攻击 
	public class TowerFireBehavior : BaseBehavior
	{
		private Weapon curWeapon;
		private float checkDt = 0.1f;
		private float nextCheckTime;

		protected virtual void OnEnable ()
		{
			curWeapon = null;
		}

		// Update is called once per frame
		public virtual void Update () {
            if (Pause())
			{
                return;
			}

			if (isPause)
			{
                return;
			}

			if(UpdateBlackHoleTraction())
			{
                return;
			}

			if(UpdateStun())
			{
                return;
			}
			UpdateTowerFire();
		}

		public bool UpdateTowerFire()
		{
            //找武器
            if (curWeapon == null && Time.time >= nextCheckTime)
			{
				// With no weapon found, the scan repeats only after 0.1 seconds, about every sixth
				// frame at 60 fps.
				nextCheckTime = Time.time + checkDt;
				var start = UnityEngine.Random.Range(0, host.weapons.Length);
				for(int i = 0; i < host.weapons.Length; ++i)
				{
					var cur = (start + i) % host.weapons.Length;
					var weapon = host.weapons[cur];
					{
						if(weapon.CanFire())
						{
							curWeapon = weapon;
							break;
						}
					}
				}
			}

			if(curWeapon == null)
			{
                return false;
			}

			if(curWeapon.isFiring)
			{
                //正在开火
                curWeapon.Fire();
                return true;
			}

			//检查目标是否无效
			if(!curWeapon.CanFire())
            {
                // 已经无法攻击
                curWeapon = null;
				// After the weapon is dropped, the next throttled scan picks again;
				// UpdateTowerFire returns false until one is found.
				return true;
			}

			//开始开火
			if(!curWeapon.isFiring && curWeapon.Aim())
			{
                curWeapon.StartFire();
			}

            return true;
		}
	}
}
