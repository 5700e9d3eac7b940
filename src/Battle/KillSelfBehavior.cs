/*
 * Suicide unit: Update stops at pause, black-hole traction or stun, otherwise it runs
 * UpdateKillSelf. CheckTarget compares the distance to the target against a contact threshold
 * built from both radii. KillSelf deals the damage, spawns an effect and plays a sound, and
 * removes the unit from UnitMgr's list for its team. target and startBomb are cleared on enable so
 * a reused unit starts fresh.
 */
using Animancer;
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
	//自杀单位
	public partial class KillSelfBehavior : BaseBehavior
	{
		//前置巡逻范围
		public float range = 5;
		//自断炸死范围
		public float exploseRange = 5;

		protected GameObject moveSoundGo;

		protected UnitId target;
        protected bool startBomb;
        protected float? hostRaduis;

		protected LayerMask groundLayerMask;
		public UnitTag excludeTargetTag = UnitTag.Soldier | UnitTag.Hero | UnitTag.BlackHouse;

		public override void Awake()
		{
			base.Awake();
			this.target = null;
            this.startBomb = false;
			this.groundLayerMask = LayerMask.GetMask("Ground");
        }

		protected virtual void OnEnable()
 
		{
            this.startBomb = false;
            target = null;
		}

		public virtual void Update()
		{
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
			UpdateKillSelf();
		}

        /// <summary>
        /// Requires target to be set. hostRaduis is read from the host's NavMeshAgent on the first
        /// call and cached, so later changes to that radius are not seen.
        /// </summary>
        protected bool CheckTarget()
        {
			//这里计算误差
			if(hostRaduis == null)
            {
                hostRaduis = this.host.GetComponent<NavMeshAgent>().radius;
            }

            //攻击目标半径 需要根据比例换算
            float targetRadius = 0;
            // The target radius comes from the first component found, in the order NavMeshAgent,
            // NavMeshObstacle, SphereCollider, BoxCollider, scaled by localScale.x; with none of
            // them it stays 0. For a box, the full x size is used.
            if(target.unit.TryGetComponent<UnityEngine.AI.NavMeshAgent>(out var targetAgent))
            {
                targetRadius = targetAgent.radius * target.unit.transform.localScale.x;
            }
            else if(target.unit.TryGetComponent<NavMeshObstacle>(out var naveMesh))
            {
                targetRadius = naveMesh.radius * target.unit.transform.localScale.x;
            }
            else if(target.unit.TryGetComponent<SphereCollider>(out var sphereCollider))
            {
                targetRadius = sphereCollider.radius * target.unit.transform.localScale.x;
            }
            else if(target.unit.TryGetComponent<BoxCollider>(out var boxCollider))
            {
                //沿x轴
                targetRadius = boxCollider.size.x * target.unit.transform.localScale.x;
            }

            float bombR = 1.3f;
			// Both positions go through ToVector2 before measuring; the threshold is bombR +
			// target radius + own radius. A target agent radius of 0.5 at scale 2 with an own
			// radius of 0.5 gives 1.3 + 1 + 0.5 = 2.8.
			var distance = (target.unit.transform.position.ToVector2() - this.transform.position.ToVector2()).magnitude;
			return distance <= (bombR + targetRadius + hostRaduis);
        }

		//原地爆炸
		public virtual void KillSelf()
		{
			var p = this.host.transform.position;
			// With exploseRange zero or less, only the current target is damaged, using
			// attr.Damage. Otherwise every opposing-team Land unit within exploseRange is damaged
			// with attr.damage, and a different effect is spawned.
			if (exploseRange <= 0)
			{
				//爆炸范围为0 则直接使用当前目标的位置
                BattleAgent.Instance.DamageTarget(host.UnitId, this.target, this.attr.Damage);
                EzPool.TrySpawn("commitsuicide1", p, null);
			}
			else
			{
				foreach (var identify in UnitMgr.Instance.FindUnits(host.OppositionTeam, UnitTag.Land, TargetRule.None, exploseRange, this.host.transform.position))
				{
					BattleAgent.Instance.DamageTarget(host.UnitId, identify, attr.damage, false);
				}
				EzPool.TrySpawn("commitsuicide2", p, null);
			}


			// The unit removes itself from the UnitMgr list matching its team; the sound still
			// plays at the position captured before removal.
			if(host.unitTeam == UnitTeam.Enemy)
			{
                UnitMgr.Instance.RemoveEnemy(this.host.gameObject, true);


            }
			else
			{
                UnitMgr.Instance.RemoveFriend(this.host.gameObject);

            }

            BattleAgent.Instance.TryPlaySound("fire_enemy_g_s_c_boom", p);
            
		}

		void OnKillSelf()
		{
			KillSelf();
		}
	}
}
