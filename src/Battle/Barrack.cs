/*
 * Tracks the soldiers one barrack has spawned and lays out the non-air soldiers of each team and
 * type on a circle. SpawnSolider adds a unit to this barrack's own list and, unless the barrack is
 * Air, to one of four static lists chosen by team and by Melee or other type. KillAllSoldiers
 * removes its soldiers from those lists and from UnitMgr, then calls ResetSoldierHomePlace to lay
 * out the soldiers that remain. The static lists and the positions dictionary are shared by every
 * barrack and are emptied only by ClearAllSoldiers. PopDeadSoldier hands back the home position
 * recorded for one dead soldier.
 */
using System;
using System.Collections.Generic;
using table;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Serialization;

namespace Battle
{
    public class Barrack : ResetMono
    {
        public BarrackType barrackType;
        public const string initPosition = "initPosition";

        public SoldierDefine soldierDef;

        public int summonCount;

        public float summonDamage;
        public float summonHp;
        public int summonAmmo;
        
        public float summonRebirthSpeed;

        public float damageAddition;
        public float healthAddition;
        public float summonRebirthRate;
        public float specCommanderValue;

        public float summonDamage1;
        public float summonDamage2;

        public float reloadTimeRate;
        
        /// <summary>
        /// This barrack's own soldiers. Dead ones stay here until PopDeadSoldier or KillAllSoldiers
        /// removes them.
        /// </summary>
        private List<UnitId> soldiers = new List<UnitId>();

        /// <summary>
        /// Shared across all barracks and keyed by team and type; ResetSoldierHomePlace spaces
        /// every member of one list around a single circle.
        /// </summary>
        public static List<UnitId> allEnemyMeleeSoldiers = new List<UnitId>();
        public static List<UnitId> allEnemyRangeSoldiers = new List<UnitId>();
        public static List<UnitId> allFriendMeleeSoldiers = new List<UnitId>();
        public static List<UnitId> allFriendRangeSoldiers = new List<UnitId>();

        /// <summary>
        /// Home positions by unit, written only for soldiers that have a HeroDefenseBehavior;
        /// entries survive the soldier's death so that PopDeadSoldier can read them.
        /// </summary>
        public static Dictionary<UnitId, Vector3> positions = new Dictionary<UnitId, Vector3>();

        public void KillAllSoldiers()
        {
            foreach (var soldier in soldiers)
            {
                // Each soldier is removed from both the enemy and friend lists whatever its team;
                // List.Remove just returns false for the list that does not contain it.
                if (barrackType != BarrackType.Air)
                {
                    // 士兵的初始位置可能不同，不再管理
                    if (barrackType == BarrackType.Melee)
                    {
                        allEnemyMeleeSoldiers.Remove(soldier);
                        allFriendMeleeSoldiers.Remove(soldier);
                    }
                    else
                    {
                        allEnemyRangeSoldiers.Remove(soldier);
                        allFriendRangeSoldiers.Remove(soldier);
                    }
                }

                // Only living soldiers are removed from UnitMgr; enemies go through RemoveEnemy
                // with true, friends through RemoveFriend.
                if (soldier.IsDead == false)
                {
                    if (soldier.unit.unitTeam == UnitTeam.Enemy)
                    {
                        UnitMgr.Instance.RemoveEnemy(soldier.unit.gameObject, true);
                    }
                    else
                    {
                        UnitMgr.Instance.RemoveFriend(soldier.unit.gameObject);
                    }
                }
            }

            soldiers.Clear();

            // Requires a Unit component on the barrack's own object; its team picks which shared
            // lists get re-laid out.
            var unitTeam = GetComponent<Unit>().unitTeam;
            // Lays out again the soldiers of other barracks of the same team and type, since this
            // barrack's soldiers have just left the circle.
            ResetSoldierHomePlace(barrackType, unitTeam);
        }

        public void SpawnSolider(Unit unit)
        {
            // Air soldiers are tracked only in this barrack's list and are never placed on a
            // circle.
            soldiers.Add(unit.UnitId);
            if (barrackType != BarrackType.Air)
            {
                // Adding a soldier here does not move anyone; positions change only when
                // ResetSoldierHomePlace runs.
                if (unit.unitTeam == UnitTeam.Enemy)
                {
                    if (barrackType == BarrackType.Melee)
                    {
                        allEnemyMeleeSoldiers.Add(unit.UnitId);
                    }
                    else
                    {
                        allEnemyRangeSoldiers.Add(unit.UnitId);
                    }
                }
                else
                {
                    if (barrackType == BarrackType.Melee)
                    {
                        allFriendMeleeSoldiers.Add(unit.UnitId);
                    }
                    else
                    {
                        allFriendRangeSoldiers.Add(unit.UnitId);
                    }
                }
            }
        }

        /// <summary>
        /// Only Melee and Range have a layout; any other barrack type returns without changing
        /// anything.
        /// </summary>
        public static void ResetSoldierHomePlace(BarrackType barrackType, UnitTeam unitTeam)
        {
            if (unitTeam == UnitTeam.Enemy)
            {
                if (barrackType == BarrackType.Melee)
                {
                    ResetSoldierHomePlace(allEnemyMeleeSoldiers, table.Config.Instance.GetCommon().MeleeSoldierRadius,
                        unitTeam);
                }
                else if (barrackType == BarrackType.Range)
                {
                    ResetSoldierHomePlace(allEnemyRangeSoldiers, table.Config.Instance.GetCommon().RangeSoldierRadius,
                        unitTeam);
                }
            }
            else
            {
                if (barrackType == BarrackType.Melee)
                {
                    ResetSoldierHomePlace(allFriendMeleeSoldiers, table.Config.Instance.GetCommon().MeleeSoldierRadius,
                        unitTeam);
                }
                else if (barrackType == BarrackType.Range)
                {
                    ResetSoldierHomePlace(allFriendRangeSoldiers, table.Config.Instance.GetCommon().RangeSoldierRadius,
                        unitTeam);
                }
            }
        }

        private static void ResetSoldierHomePlace(List<UnitId> allSoldiers, float range, UnitTeam unitTeam)
        {
            if (allSoldiers.Count == 0)
            {
                return;
            }

            // Friendly soldiers circle the world origin; enemy soldiers circle the position of
            // Spawner.Instance.egridsGo.
            Vector3 startPos = Vector3.zero;
            if (unitTeam == UnitTeam.Enemy)
            {
                startPos = Spawner.Instance.egridsGo.transform.position;
            }

            // 排列在大门处
            var interal = 2 * Mathf.PI / allSoldiers.Count;
            // Soldiers are spaced evenly by 2π/count starting at angle 0. With 4 soldiers and
            // radius 3, the offsets are (3,0,0), (0,0,3), (-3,0,0) and (0,0,-3).
            var beginInteral = 0f;
            for (int i = 0; i < allSoldiers.Count; i++)
            {
                Unit unit = allSoldiers[i].unit;
                Vector3 pos = startPos + new Vector3(range * Mathf.Cos(beginInteral), 0,
                    range * Mathf.Sin(beginInteral));
                // A soldier without HeroDefenseBehavior still takes up a slot on the circle but
                // gets no position.
                if (unit.TryGetComponent<HeroDefenseBehavior>(out HeroDefenseBehavior heroBehavior))
                {
                    heroBehavior.initPosition = pos;
                    // An inactive soldier only has its stored initPosition updated; its
                    // NavMeshAgent destination is left unchanged.
                    if (unit.gameObject.activeSelf)
                    {
                        // 位置改变的话要重置导航终点
                        unit.GetComponent<NavMeshAgent>().destination = pos;
                    }

                    positions[allSoldiers[i]] = pos;
                }

                beginInteral += interal;
            }
        }

        public bool PopDeadSoldier(out Vector3 position)
        {
            // 是否有死亡士兵
            foreach (var soldier in soldiers)
            {
                // Removing from the list inside the foreach works only because the method returns
                // straight after; going on iterating would throw an InvalidOperationException. If
                // no position was recorded, TryGetValue leaves position at Vector3.zero, but true
                // is still returned.
                if (soldier.IsDead == true)
                {
                    // 把返回的士兵队列里面移除
                    soldiers.Remove(soldier);
                    // 获取死亡时记录的初始位置
                    positions.TryGetValue(soldier, out position);
                    return true;
                }
            }

            position = Vector3.zero;
            return false;
        }

        /// <summary>
        /// Empties only the shared static state; each barrack's own soldiers list is left
        /// untouched.
        /// </summary>
        public static void ClearAllSoldiers()
        {
            allEnemyMeleeSoldiers.Clear();
            allEnemyRangeSoldiers.Clear();
            allFriendMeleeSoldiers.Clear();
            allFriendRangeSoldiers.Clear();
            positions.Clear();
        }

        /// <summary>
        /// Dead soldiers are skipped, so their objects keep their current active state.
        /// </summary>
        public void SetSoldierVisible(bool visible)
        {
            foreach (var soldier in soldiers)
            {
                if (soldier.IsDead == false)
                {
                    soldier.unit.gameObject.SetActive(visible);
                }
            }
        }

        /// <summary>
        /// Reads a column of the level's TowerInLevel row by name. soldierId 3 with type "Hp" reads
        /// the field "Soldier_Hp_3". A missing field makes GetField return null and throws, and the
        /// cast throws unless the field is declared float.
        /// </summary>
        public static float GetValue(int soldierId, int level, string type)
        {
            TowerInLevelDefine tDef = table.Config.Instance.GetTowerInLevelByLevel(level);
            string fieldName = $"Soldier_{type}_{soldierId}";
            return (float) tDef.GetType().GetField(fieldName).GetValue(tDef);
        }

        public static float GetValue(string fieldName, int level)
        {
            TowerInLevelDefine tDef = table.Config.Instance.GetTowerInLevelByLevel(level);
            return (float) tDef.GetType().GetField(fieldName).GetValue(tDef);
        }

        /// <summary>
        /// Clears the buff fields only; barrackType, soldierDef, summonCount, summonDamage1 and
        /// summonDamage2 keep their values.
        /// </summary>
        public override void Reset()
        {
            summonRebirthSpeed = 0;
            summonDamage = 0;
            summonHp = 0;
            summonAmmo = 0;
            healthAddition = 0;
            damageAddition = 0;
            summonRebirthRate = 0;
            specCommanderValue = 0;

            reloadTimeRate = 0;
        }
    }
}
