/*
 * Moves a pooled damage zone in a straight line and, at each check interval, hits every living
 * opposing unit inside a rectangle spanned by four child transforms. A unit is hit at most once
 * per activation. SetForward places and aims the zone. OnEnable resets the timers and the hit
 * record and subscribes to the despawn-all event, which OnDisable undoes. Update despawns the zone
 * once its duration has passed; otherwise it moves the zone and runs CheckDamage each time the
 * accumulated time crosses the interval.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    //boss技能 前方矩形传播伤害

    public class BigMonsterMoveRectTrap : MonoBehaviour
    {
        /// <summary>
        /// Update scales this by frame time and m_forward, so it is in world units per second.
        /// </summary>
        public float m_moveSpeed;   //移动速度
        public float m_damageCheckInterval = 0.5f;
        /// <summary>
        /// Needs at least four entries. CheckDamage passes indices 0 to 3, in that order, as the
        /// rectangle corners to Util.CheckIsInRect.
        /// </summary>
        public Transform[] m_pointTr; //矩形的四个顶点
        [Header("持续时间")]
        public float m_durationTime = 2;
        public float m_damagePara; //伤害系数
        public float m_damageExtra; //额外伤害
        public UnitTeam m_team;     //阵营
        [Header("========空中单位眩晕5秒")]
        public float m_stunAirTime = 5f; //眩晕时间

        /// <summary>
        /// Time.time at enable; the lifetime in Update is measured from here.
        /// </summary>
        private float m_beginTime;
        /// <summary>
        /// Time accumulated since the last check. Update subtracts the interval rather than zeroing
        /// it, so a long frame does not push later checks back.
        /// </summary>
        private float m_timeTemp;
        private Vector3 m_forward; //前进方向
        /// <summary>
        /// How far behind the start point SetForward places the zone along its travel direction.
        /// </summary>
        private float m_offSetDis = 5;    //多停留的距离
        /// <summary>
        /// Reused corner buffer, refilled on every check so the rectangle follows the moving zone.
        /// </summary>
        private Vector3[] rectPoint = new Vector3[4];
        /// <summary>
        /// Uids already damaged in this activation. It is cleared on enable so a pooled instance
        /// can hit the same units again.
        /// </summary>
        private Dictionary<long, bool> m_haveDamage = new Dictionary<long, bool>();

        void Update()
        {
            if (Time.time >= m_beginTime + m_durationTime)
            {
                EzPool.Despawn(gameObject);
                return;
            }

            var dist = m_moveSpeed * Time.deltaTime * m_forward;
            transform.position += dist;
            m_timeTemp += Time.deltaTime;
            if (m_timeTemp >= m_damageCheckInterval)
            {
                CheckDamage();
                m_timeTemp -= m_damageCheckInterval;
            }
        }

        private void OnEnable()
        {
            m_timeTemp = 0;
            m_beginTime = Time.time;
            // Subscribed on every enable and removed in OnDisable, so a pooled instance holds one
            // subscription while active.
            BattleAgent.Instance.DespawnAllUnitsEvent += Despawn;
            m_haveDamage.Clear();
        }

        private void Despawn()
        {
            EzPool.Despawn(gameObject);
        }

        private void OnDisable()
        {
            BattleAgent.Instance.DespawnAllUnitsEvent -= Despawn;
        }

        //伤害检测
        private void CheckDamage()
        {
            // The Friend team hits enemies; any other team value hits friends.
            var allTarget = m_team == UnitTeam.Friend ? UnitMgr.Instance.enemies : UnitMgr.Instance.friends;
            List<Unit> attackTargets = new List<Unit>(10);
            for (int i = 0; i < 4; i++)
            {
                rectPoint[i] = m_pointTr[i].transform.position;
            }
            for (int i = 0; i < allTarget.Count; i++)
            {
                // Skipping already-hit uids means a unit standing in the rectangle across several
                // checks is damaged only once.
                if (allTarget[i].UnitId.IsDead || m_haveDamage.ContainsKey(allTarget[i].UnitId.uid))
                    continue;
                var tempPos = allTarget[i].transform.position;
                if (Util.CheckIsInRect(rectPoint[0], rectPoint[1], rectPoint[2], rectPoint[3], tempPos))
                {
                    m_haveDamage.Add(allTarget[i].UnitId.uid, true);
                    attackTargets.Add(allTarget[i]);
                }
            }

            var dmgValue = 0f;
            for (int i = 0; i < attackTargets.Count; i++)
            {
                Health healthComponent = attackTargets[i].transform.GetComponent<Battle.Health>();
                if (healthComponent != null)
                {
                    // A share of max health plus a flat amount. For example, max 1000, para 0.1
                    // and extra 50 give 150.
                    double damage = healthComponent.maxHealth * m_damagePara + m_damageExtra;
                    if (attackTargets[i].unitTag.HasFlag(UnitTag.Boss))
                    {
                        // Bosses take only the flat extra, never the health-based part.
                        damage = m_damageExtra;
                    }

                    float pvpFix = 1f;
                    // Only the listed modes scale damage by the configured factor; every other
                    // mode keeps 1.
                    switch (Spawner.Instance.BattleMode)
                    {
                        case Battle.BattleMode.Pvp:
                        case Battle.BattleMode.GuildBattle:
                        case Battle.BattleMode.SupplyShip:
                        case Battle.BattleMode.Mine:
                            pvpFix = table.Config.Instance.Common[0].PVPMonsterAtkFix;
                            break;
                    }

                    damage = pvpFix * damage;
                    dmgValue += (float)damage;
                    BattleAgent.Instance.DamageTarget(null, attackTargets[i].UnitId, (float)damage);
                }
            }
            // The sum of this check's damage is reported once for the zone's team, under the fixed
            // id given.
            BattleAgent.Instance.CountDamage(m_team, 100003, dmgValue);
        }
        //设置朝向方向
        public void SetForward(Vector3 targetPoistion, Vector3 startPoint)
        {
            // With the default offset 5, the zone starts 5 units behind startPoint and travels
            // toward targetPoistion. Update moves along m_forward, which only this method sets.
            this.transform.position = startPoint;
            m_forward = (targetPoistion - startPoint).normalized;
            transform.position += -(m_forward * m_offSetDis);
            transform.forward = m_forward;
        }
    }
}
