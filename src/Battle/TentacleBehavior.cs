using Animancer;
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
	//触手怪
	public class TentacleBehavior : EnemyFireBehavior
	{
		// Update is called once per frame
		public override void Update()
		{
			if (Pause())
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
			// This works like the enemy fire behaviour but also respects black-hole traction.
			UpdateEnemyFire();
		}
	}
}
