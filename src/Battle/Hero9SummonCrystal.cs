/*
 * Summons a crystal unit at a chosen spot. The first summon waits firstFireCd after enable, and
 * later ones use the base cooldown. In PVP, FindSummonPosition picks a point near a grid object;
 * otherwise it uses the mean position of the densest grid cell of ground enemies. Either point is
 * dropped onto the Ground layer with a downward raycast. Summon then spawns the model from the
 * pool, copies the host's team and tag, initialises its attributes and registers it with
 * BattleAgent.
 */
using UnityEngine;
using UnityEngine.Extension;
using Animancer;

namespace Battle
{
    public class Hero9SummonCrystal : SummonWeapon
    {
        public float firstFireCd = 5;
        bool first = true;
        /// <summary>
        /// Set in Awake to the Ground layer for the downward raycasts.
        /// </summary>
        LayerMask groundLayerMask;
        /// <summary>
        /// Cell edge for the non-PVP density grid; the default 10 gives a 2×2 grid over the 16-wide
        /// field.
        /// </summary>
        public float cellSize = 10;
        /// <summary>
        /// Distance from p2 used for PVP placement.
        /// </summary>
        public float radius = 3;

        protected override void Awake()
        {
            base.Awake();
            groundLayerMask = LayerMask.GetMask("Ground");
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            first = true;
        }

        public override bool IsStateValid()
        {
            if (first)
            {
                return Time.time - lastFireTime >= firstFireCd;
            }
            return base.IsStateValid();
        }

        Vector3 FindSummonPosition()
        {
            var spawner = Spawner.Instance;
            if (spawner.IsPvp)
            {
                float angle = 0;
                Vector3 p2;
                // For the Enemy team p2 is gridsGo and the angle points from it toward egridsGo;
                // for other teams the two swap. The crystal lands radius units from p2 in that
                // direction, turned by a random whole-degree offset from -30 to 29.
                if (host.unitTeam == UnitTeam.Enemy)
                {
                    var p1 = spawner.egridsGo.transform.position;
                    p2 = spawner.gridsGo.transform.position;
                    angle = (float)System.Math.Atan2(p1.z - p2.z, p1.x - p2.x);
                }
                else
                {
                    var p1 = spawner.gridsGo.transform.position;
                    p2 = spawner.egridsGo.transform.position;
                    angle = (float)System.Math.Atan2(p1.z - p2.z, p1.x - p2.x);
                }
                angle += Random.Range(-30, 30) * Mathf.Deg2Rad;
                var pos = p2 + new Vector3(Mathf.Cos(angle) * radius, 0, Mathf.Sin(angle) * radius);
                // Casting straight down from y 100 finds the ground height; if nothing is hit, the
                // flat position is used.
                if (Physics.Raycast(new Ray(new Vector3(pos.x, 100, pos.z), Vector3.down), out var hit, 1000, groundLayerMask))
                {
                    return hit.point;
                }
                return pos;
            } else
            {
            float width = 16; // 战场宽度
            // Example: width 16 and cellSize 10 give CeilToInt(1.6) = 2 cells per side.
            int gridCount = Mathf.CeilToInt(width / cellSize); // 将战场划分为 cellSize 米 * cellSize 米的格子
            var points = new Vector3[gridCount][];
            var counts = new int[gridCount][]; // 每个格子单位中心点的记数
            for (int i = 0; i < gridCount; i++)
            {
                counts[i] = new int[gridCount];
                points[i] = new Vector3[gridCount];
            }
            var unitMgr = UnitMgr.Instance;
            // Only enemies are counted, whatever the host's team, and Air units are ignored.
            for (int i = 0; i < unitMgr.enemies.Count; i++)
            {
                var enemy = unitMgr.enemies[i];
                if (enemy.unitTag.HasTag(UnitTag.Air))
                {
                    continue;
                }
                var pos = enemy.transform.position;
                // Positions are shifted by half the width to count from 0. FloorToInt puts x = -8
                // in cell 0 and x = 2 in cell 1; cells outside the grid are skipped.
                int x = Mathf.FloorToInt((pos.x + width / 2) / cellSize);
                int y = Mathf.FloorToInt((pos.z + width / 2) / cellSize);
                if (x < 0 || x >= gridCount || y < 0 || y >= gridCount) continue;
                var oldCount = counts[x][y];
                counts[x][y] += 1;
                if (oldCount == 0)
                {
                    points[x][y] = pos;
                }
                else
                {
                    // Running mean of positions in the cell: with a unit at x 0 and then one at x
                    // 3, the point becomes 0 × 0.5 + 3 / 2 = 1.5.
                    points[x][y] = points[x][y] * (oldCount / (oldCount + 1f)) + pos / (oldCount + 1);
                }
            }
            // 取max
            var maxCount = int.MinValue;
            var maxIndex = new Vector2Int();
            for (int i = 0; i < gridCount; i++)
            {
                for (int j = 0; j < gridCount; j++)
                {
                    // The strict comparison keeps the first cell among ties, and starting from
                    // int.MinValue makes cell [0][0] the pick when all counts are zero.
                    if (counts[i][j] > maxCount)
                    {
                        maxCount = counts[i][j];
                        maxIndex.x = i;
                        maxIndex.y = j;
                    }
                }
            }
            var p = points[maxIndex.x][maxIndex.y];
            // With no counted enemies, the host's own position is used.
            if (maxCount == 0)
            {
                p = host.transform.position;
            }
            if (Physics.Raycast(new Ray(new Vector3(p.x, 100, p.z), Vector3.down), out var hit2, 1000, groundLayerMask))
            {
                return hit2.point;
            }
            return p;
            }
        }

        protected override void Summon()
        {
            // Clearing first switches IsStateValid to the base cooldown.
            first = false;
            var summonWeaponAttr = this.weaponAttr as SummonWeaponAttr;
            var hostAttr = host.GetComponent<Attr>();
            var position = FindSummonPosition();
            EzPool.TrySpawn(summonModel, position, go =>
            {
                // The instance ID is the key for the BattleAgent battle info.
                int sn = go.GetInstanceID();
                var unit = go.RequireComponent<Unit>();
                unit.unitTeam = host.unitTeam;
                unit.unitTag = host.unitTag;
                var attr = go.RequireComponent<Attr>();
                UtilBattle.InitAttr(attr, hostAttr, summonWeaponAttr);
                BattleAgent.Instance.AddBattleInfo(sn, attr.health);
                var anim = go.GetComponentInChildren<NamedAnimancerComponent>();
                anim.TryPlay("summon");
                // Clears invokes left on the pooled animation component before scheduling the
                // switch to stand after 2 seconds.
                anim.CancelInvoke();
                Util.CancelInvokeWhenDestroyed(anim, anim.Invoke(() => anim.TryPlay("stand"), 2));
            }, true);
            // lastFireTime and summoned are set right after the spawn request, not inside the
            // callback.
            lastFireTime = Time.time;
            summoned = true;
        }
    }
}
