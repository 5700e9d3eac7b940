/*
 * Landmine: enabling arms it, clearing its target and starting a coroutine that calls Explode
 * after the configured DiLeiTime. Each unpaused frame it searches for one opposing-team Land unit
 * within exploseRange and calls Explode as soon as one is found. Explode is therefore reached from
 * both the timer and the search. Disabling a mine not yet marked dead removes it from UnitMgr's
 * list for its team.
 */
using Animancer;
using System.Collections;
using UnityEngine;

namespace Battle
{
    public partial class LandmineBehavior : UnitBehavior
    {
        public float knockbackDist;

        Unit host;
        NamedAnimancerComponent anim;
        public LayerMask layerMask;
        [System.NonSerialized]
        public float exploseRange = 0;
        UnitId target;
        public Unit landMineSource;
        public string fireSound = "hit_turret_2_1";

        Attr attr;

        bool exploded;
        public void Awake()
        {
            this.host = this.GetComponent<Unit>();
            this.anim = this.host.GetComponentInChildren<NamedAnimancerComponent>();
            this.attr = this.host.GetComponent<Attr>();
            this.exploded = false;
        }

        IEnumerator AutoExplode()
        {
            yield return new WaitForSeconds(table.Config.Instance.GetCommon().DiLeiTime);
            Explode();
        }

        /// <summary>
        /// The mine is re-armed whenever it is enabled again, with its automatic detonation timer.
        /// </summary>
        public void OnEnable()
        {
            this.exploded = false;
            this.target = null;
            this.StartCoroutine(AutoExplode());
        }

        void Update()
        {
            if (BattleAgent.Instance.PauseBehaviour)
            {
                return;
            }

            if (isPause)
            {
                return;
            }
            UpdateLandmine();
        }

        /// <summary>
        /// Once a target has been found the mine no longer searches, even after that target dies.
        /// Only Land units of the mine's opposing team are searched.
        /// </summary>
        public bool UpdateLandmine()
        {
            if (target != null)
            {
                //已经爆炸
                return true;
            }

            var pos = this.host.transform.position;
            // Once target is non-null, UpdateLandmine returns early on later frames, so the search
            // triggers Explode at most once per enable.
            target = UnitMgr.Instance.FindUnit(host.OppositionTeam, UnitTag.Land, UnitTag.None, TargetRule.None, exploseRange, pos);
            if (target == null)
            {
                //目标搜寻
                return true;
            }

            Explode();
            return true;
        }
        void OnDisable()
        {
            // Only a mine not already marked dead is removed, and from the UnitMgr list that
            // matches its team.
            if (!host.UnitId.IsDead)
            {
                if (host.unitTeam == UnitTeam.Friend)
                {
                    UnitMgr.Instance.RemoveFriend(host.gameObject);
                }
                else
                {
                    UnitMgr.Instance.RemoveEnemy(host.gameObject);
                }
            }
        }

    }
}
