/*
 * Auto-attack for a summoned unit. Each frame it picks a fireable weapon, starting at a random
 * index and wrapping round: with 3 weapons and start 2, it checks indices 2, 0, 1. It keeps
 * calling Fire while the weapon is firing, drops the weapon once it can no longer fire, and
 * otherwise starts firing once Aim succeeds.
 */
using Animancer;
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
	//自动攻击
	public class HeroSummonBehavior : BaseBehavior
	{
		public Vector3 initPosition; 
		protected Weapon curWeapon;

		void OnEnable ()
		{
			curWeapon = null;
		}

		void Update () {
			if(Pause())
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
			UpdateHeroSummon();
		}

		public bool UpdateHeroSummon()
		{
			// 找武器
			if(curWeapon == null)
			{
				int start = UnityEngine.Random.Range (0, host.weapons.Length);
				for(int i = 0; i < host.weapons.Length; ++i)
				{
					int w = (start + i) % host.weapons.Length;
					Weapon weapon = host.weapons [w];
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
				curWeapon.Fire();
				return true;
			}

			//检查目标是否失效
			if(!curWeapon.CanFire())
			{
				curWeapon = null;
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
