/*
 * Poison cloud: Init sets the owner, damage and lifetime and enables the component. Each frame
 * lifetime counts down, and every updateInterval seconds all opposing-team Land units within
 * raduis take damage credited to the owner. When lifetime runs out, the cloud disables itself and
 * removes itself from UnitMgr's list for its team.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class Poison : MonoBehaviour
    {
        public float updateInterval;
        public float raduis;
        private float damage;
        private float lifeTime;
        private UnitId host;
        private float fireTime;

        UnitId unitId;
        Unit unit;
        public void Init(UnitId host, float damage, float lifeTime)
        {
            this.host = host;
            this.damage = damage;
            this.lifeTime = lifeTime;
            // fireTime starts at updateInterval, so the first Update already deals a tick instead
            // of waiting a full interval.
            fireTime = this.updateInterval;
            unit = this.transform.GetComponent<Unit>();
            unitId = unit.UnitId;
            this.enabled = true;
        }

        public void Update()
        {
            this.lifeTime -= Time.deltaTime;
            // Expiry removal is skipped for a unit already marked dead.
            if (this.lifeTime <= 0 && !this.unitId.IsDead)
            {
                this.enabled = false;
                if (unit.unitTeam == UnitTeam.Enemy)
                {
                    UnitMgr.Instance.RemoveEnemy(this.gameObject, true);
                }
                else
                {
                    UnitMgr.Instance.RemoveFriend(this.gameObject, true);
                }
                return;
            }

            fireTime += Time.deltaTime;
            if (fireTime >= this.updateInterval)
            {
                // fireTime is set to 0 rather than reduced by the interval, so leftover time is
                // dropped; with an interval of 1, a frame that passes it by 0.05 still leaves the
                // next tick a full second away.
                fireTime = 0;
                Unit u = gameObject.GetComponent<Unit>();
                List<UnitId> targets = UnitMgr.Instance.FindUnits(u.OppositionTeam, UnitTag.Land, TargetRule.None,
                         raduis, transform.position);
                foreach (UnitId target in targets)
                {
                    BattleAgent.Instance.DamageTarget(this.host, target, this.damage);
                }
            }
        }
    }
}
