using UnityEngine;

namespace Battle
{
	public partial class KillSelfBehavior
	{
		/// <summary>
		/// Finds the nearest opposing Land unit within range (excluding excludeTargetTag), runs at
		/// it and, once CheckTarget says it is close enough, stops and plays "attack"; that clip's
		/// OnKillSelf event blows the unit up. Returns false only while there is no target, so the
		/// caller's own movement takes over.
		/// </summary>
		public bool UpdateKillSelf()
		{
			if (startBomb)
			{
				return true;
			}

			if (target == null || target.IsDead)
			{
				target = UnitMgr.Instance.FindUnit(host.OppositionTeam, UnitTag.Land, excludeTargetTag, TargetRule.Nearest, range, transform.position);
				if (target == null)
				{
					return false;
				}
			}

			if (CheckTarget())
			{
				//到达目标 开始自爆
				startBomb = true;
				navMeshAgent.isStopped = true;
				anim.TryPlay("attack");
				return true;
			}

			navMeshAgent.isStopped = false;
			navMeshAgent.destination = target.unit.transform.position;
			anim.TryPlay("run");
			return true;
		}
	}
}
