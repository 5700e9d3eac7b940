/*
 * Drives enemy waves for a battle. StartSpawn resolves the spawn points, picks the enemy table
 * rows for the battle mode and wave, and opens portals. It then starts one SpawnGroup coroutine
 * per five-number troop entry. Each coroutine waits, then calls the position-based SpawnEnemy at
 * intervals; that method pulls a model from EzPool and sets its health, damage, movement, shield,
 * weapons and gold drop from the stored mode multipliers. A shared list counts running groups, and
 * when the last one ends outside Idle mode, UnitMgr is told to start checking for a win.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Animancer;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

namespace Battle
{
    public class Spawner : MonoBehaviour
    {
        public int useEnemyId;
        
        /// <summary>
        /// Filled by StartSpawn from the children of the scene objects named Spawner and Spawner2.
        /// Troop spawn code 0 rotates through the first array, and code n uses the second array at
        /// index n - 1.
        /// </summary>
        private SpawnerPoint[] randomSpawnPositions;
        private SpawnerPoint[] fixedSpawnPositions;
        public GameObject gridsGo;
        public GameObject egridsGo;
        private table.RegionDefine regionDef;
        /// <summary>
        /// While true, SpawnGroup coroutines hold before each spawn; StartSpawn clears it.
        /// </summary>
        public bool isPause;
        public int wave;
        /// <summary>
        /// Running count of spawns, taken modulo the random array length. With three random points,
        /// spawns go to indices 0, 1, 2, 0 and so on.
        /// </summary>
        private int spawnPoint;
        private UnitMgr unitMgr;
        private List<GameObject> portals = new List<GameObject>();
        /// <summary>
        /// Holds the positions of random spawn points only, filled by InitPortals when any group
        /// uses code 0; fixed points are not added.
        /// </summary>
        public List<Vector3> portalPosition = new List<Vector3>();
        /// <summary>
        /// Per-battle multipliers from the selected enemy group row. Each spawned enemy multiplies
        /// its own table values by these, and enemyGold is the divisor that splits region gold
        /// among enemies.
        /// </summary>
        private float enemyAtk;
        private float enemyHp;
        private float enemyGold;
        private float startSpawnTime;
        /// <summary>
        /// Used in Boss mode only: maps an enemy id to six growth coefficients that SpawnEnemy uses
        /// for health and damage.
        /// </summary>
        private Dictionary<int, List<float>> bossParams;
        private BattleMode battleMode = BattleMode.Idle;

        public table.RegionDefine RegionDefine => regionDef;

        public float EnemyHp => enemyHp;

        /// <summary>
        /// Set through SetEnemyReduceValue and applied on each spawn: HP and attack scale by 1
        /// minus the value, killEnemyHp is the fraction of maximum health removed, addEnemySpeed
        /// adds to the speed multiplier and enemyReload divides weapon timings.
        /// </summary>
        private float reduceEnemyHp;
        private float reduceEnemyAttack;
        private float addEnemySpeed;
        private float killEnemyHp;
        private float enemyReload;

        /// <summary>
        /// Fraction cut from each group's spawn interval: with a 2 second interval and 0.25 here,
        /// the wait is 1.5 seconds.
        /// </summary>
        private float troopsIntervalReduceRate;

        public float TroopsIntervalReduceRate
        {
            get => troopsIntervalReduceRate;
            set => troopsIntervalReduceRate = value;
        }

        /// <summary>
        /// Added to 1 along with addEnemySpeed to scale enemy move speed at spawn; Start resets it
        /// to zero.
        /// </summary>
        private float enemyMoveIncreaseReate;

        public float EnemyMoveIncreaseReate
        {
            get { return enemyMoveIncreaseReate; }
            set { enemyMoveIncreaseReate = value; }
        }

        public bool isProvoking;
        
        public BattleMode BattleMode
        {
            set { battleMode = value; }
            get { return battleMode; }
        }

        public bool IsPvp => BattleMode == BattleMode.Pvp
                             || BattleMode == BattleMode.SupplyShip
                             || BattleMode == BattleMode.Mine
                             || BattleMode == BattleMode.Arena
                             || BattleMode == BattleMode.GuildBattle;

        private void Awake()
        {
            // The static Instance is what other components, such as TowerForceField, use to read
            // the current battle mode.
            Instance = this;
        }

        void Start()
        {
            unitMgr = GetComponent<UnitMgr>();
            TroopsIntervalReduceRate = 0;
            enemyMoveIncreaseReate = 0;
        }

        void InitSpanwers(ref SpawnerPoint[] spawnerPoints,string name)
        {
            // Cleared first, so a scene without the named object leaves the array null rather than
            // keeping the previous battle's points.
            spawnerPoints = null;
            var randomSP = GameObject.Find(name);
            if (randomSP != null)
                spawnerPoints = randomSP.GetComponentsInChildren<SpawnerPoint>();
        }

        void InitPortals(List<float> troops)
        {
            Debug.Log("switch init portals");
            portals.Clear();
            portalPosition.Clear();
            // Idle mode and battles without troops get no portals, and portalPosition stays empty,
            // so GetPortalRandomPos returns the origin.
            if (battleMode == BattleMode.Idle || troops == null)
                return;
            // Collects the distinct spawn codes, which are the fifth value of each five-number
            // troop entry; trailing values that do not fill a whole entry are dropped by the
            // integer division.
            var spawnPositions = new HashSet<int>();
            for (int i = 0; i < troops.Count / 5; i++)
            {
                var pos = (int) troops[i * 5 + 4];
                spawnPositions.Add(pos);
            }

            // Any group using code 0 opens a portal on every random point, since random spawns
            // rotate through all of them.
            if (randomSpawnPositions != null && spawnPositions.Contains(0))
            {
                for (int i = 0; i < randomSpawnPositions.Length; i++)
                {
                    var po = randomSpawnPositions[i].transform.position;
                    portalPosition.Add(po);
                    // ClimbTower records the positions but creates no portal objects.
                    if (battleMode != BattleMode.ClimbTower)
                    {
                        EzPool.TrySpawn("portal1", po, go =>
                        {
                            portals.Add(go);
                        }, true);
                    }
                    
                }
            }

            if (fixedSpawnPositions != null)
            {
                for (int i = 0; i < fixedSpawnPositions.Length; i++)
                {
                    // Fixed point i serves code i + 1, so only the points that some group uses get
                    // a portal.
                    if (spawnPositions.Contains(i + 1))
                    {
                        var po = fixedSpawnPositions[i].transform.position;
                        if (battleMode != BattleMode.ClimbTower)
                        {
                            EzPool.TrySpawn("portal1", po, go =>
                            {
                                portals.Add(go);
                            }, true);
                        }
                    }
                }
            }

            // Hides the portals so that ShowPortals can reveal them one at a time; Boss mode
            // leaves them hidden.
            portals.ForEach(x => x.SetActive(false));
            if (battleMode != BattleMode.Boss && BattleMode != BattleMode.ClimbTower)
                StartCoroutine(ShowPortals());
        }

        public Vector3 GetPortalRandomPos()
        {
            if (portalPosition.Count == 0)
            {
                return Vector3.zero;
            }

            // The integer Range excludes its upper bound, so the index is always within the list.
            var index = Random.Range(0, portalPosition.Count);
            return portalPosition[index];
        }

        private const int maxIdleEnemyCount = 12;

        IEnumerator ShowPortals()
        {
            // A random wait of up to one second comes before each portal that is still hidden, so
            // portals appear staggered.
            foreach (GameObject portal in portals)
            {
                if (!portal.activeSelf)
                {
                    yield return new WaitForSeconds(Random.Range(0f, 1f));
                }
                portal.SetActive(true);
            }
        }
        
        public static Spawner Instance;

        /// <summary>
        /// Must run after Start has cached UnitMgr. Spawn points are resolved and old coroutines
        /// and enemies are cleared before the table lookups, and InitPortals runs before the group
        /// coroutines start.
        /// </summary>
        public void StartSpawn(BattleMode bm, int pveId, int curWave)
        {
            isPause = false;
            
            startSpawnTime = Time.time;
            BattleAgent.Instance.friendDamages.Clear();
            BattleAgent.Instance.enemyDamages.Clear();
            InitSpanwers(ref randomSpawnPositions,"Spawner");
            InitSpanwers(ref fixedSpawnPositions,"Spawner2");
            // Ends groups and portal reveals from a previous battle so they cannot spawn into this
            // one or touch the shared groups list.
            StopAllCoroutines();
            unitMgr.KillAllEnemies();
            gridsGo = GameObject.Find("grids");
            egridsGo = GameObject.Find("egrids");
           
            var config = table.Config.Instance;

            var isHardMode = false;
            // Endless mode picks between two fixed region rows by wave: waves 1 and 3 use one row,
            // and every other wave uses the other.
            if (bm == BattleMode.Endless)
            {
                isHardMode = curWave == 1 || curWave == 3;
                regionDef = isHardMode ? config.GetRegionById(1210) : config.GetRegionById(610);
            }
            else
            {
                // A pveId of 0 keeps the region from the previous call.
                if (pveId != 0)
                    regionDef = config.GetRegionById(pveId);
            }

            wave = curWave;

            List<float> troops = null;
            battleMode = bm;

            // Builds a combined key: pveId 3 and wave 2 give 302. The same formula keys the enemy
            // group lookups below.
            level = pveId * 100 + wave;
            if (battleMode == BattleMode.Idle)
            {
                // Idle takes its troops from the common config, but the loop at the end never
                // starts them in this mode; only attack and HP come from the group row.
                troops = config.GetCommon().IdlegGroups;
                var group = config.GetEnemyGroupById(pveId * 100 + wave);
                enemyAtk = group.EnemyAtk;
                enemyHp = group.EnemyHP;
            }
            else if (battleMode == BattleMode.Challenge || battleMode == BattleMode.GuildBattlePVE)
            {
                var group = config.GetEnemyGroupById(pveId * 100 + wave);
                troops = group.Troops;
                enemyAtk = group.EnemyAtk;
                enemyHp = group.EnemyHP;
                enemyGold = group.Gold;
            }
            else if (battleMode == BattleMode.Develop)
            {
                var group = config.GetEnemyGroupChallengeById(pveId * 100 + wave);
                troops = group.Troops;
                enemyAtk = group.EnemyAtk;
                enemyHp = group.EnemyHP;
                enemyGold = group.Gold;
            }
            else if (battleMode == BattleMode.Rob)
            {
                var group = config.GetEnemyGroupRobById(pveId);
                troops = group.Troops;
                enemyAtk = group.EnemyAtk;
                enemyHp = group.EnemyHP;
                enemyGold = group.Gold;
            }
            else if (battleMode == BattleMode.Boss)
            {
                // Here the wave number selects the boss row, while pveId selects the stat group.
                var lv = wave;
                var boss = config.GetBossById(lv);
                var group = config.GetEnemyGroupRobById(pveId);
                troops = boss.Troops;
                enemyAtk = group.EnemyAtk;
                // Wave 1 takes HP from the EnemyHPChuShou column; later waves use EnemyHP.
                if (lv == 1)
                {
                    enemyHp = group.EnemyHPChuShou;
                }
                else
                {
                    enemyHp = group.EnemyHP;
                }
                enemyGold = group.Gold;

                // Params is read seven floats at a time: the first is the enemy id key and the
                // next six are coefficients. A repeated id makes Dictionary.Add throw.
                bossParams = new Dictionary<int, List<float>>();
                for (int i = 0; i < boss.Params.Count; i += 7)
                {
                    float t = boss.Params[i];
                    float t0 = boss.Params[i + 1];
                    float t1 = boss.Params[i + 2];
                    float t2 = boss.Params[i + 3];
                    float t3 = boss.Params[i + 4];
                    float t4 = boss.Params[i + 5];
                    float t5 = boss.Params[i + 6];
                    bossParams.Add((int) t, new List<float>() {t0, t1, t2, t3, t4, t5});
                }
            }
            else if (battleMode == BattleMode.Endless)
            {
                // Endless waves 0, 1 and 3 each read a different table. Any other wave is logged
                // and leaves troops null, so no groups start.
                if (curWave == 1)
                {
                    var group = config.GetEnemyGroupInfiDarkById(pveId);
                    troops = group.Troops;
                    enemyAtk = group.EnemyAtk;
                    enemyHp = group.EnemyHP;
                    enemyGold = group.Gold;
                }
                else if (curWave == 0)
                {
                    var group = config.GetEnemyGroupInfiById(pveId);
                    troops = group.Troops;
                    enemyAtk = group.EnemyAtk;
                    enemyHp = group.EnemyHP;
                    enemyGold = group.Gold;
                }
                else if (curWave == 3)
                {
                    var group = config.GetEnemyGroupInfiEijiById(pveId);
                    troops = group.Troops;
                    enemyAtk = group.EnemyAtk;
                    enemyHp = group.EnemyHP;
                    enemyGold = group.Gold;
                }
                else
                {
                    Debug.LogError($"{battleMode}mode  curwave error");
                }
            }        
            else if (battleMode == BattleMode.ClimbTower)
            {
                var group = config.GetEnemyGroupPortalById(pveId);
                troops = group.Troops;
                enemyAtk = group.EnemyAtk;
                enemyHp = group.EnemyHP;
                enemyGold = group.Gold;
                // Stays true until the last group finishes or StopSpawn runs.
                LoadingClimbEnemy = true;
            }
            else if (battleMode == BattleMode.RGFBBattle)
            {
                var group = config.GetRGFBLevelByLevel(pveId);
                var enemyGroup = config.GetRGFBGroupById(wave);
                troops = enemyGroup.Troops;
                // Level stats are scaled by the group's Strength, and no gold drops in this mode.
                enemyAtk = group.EnemyAtk * enemyGroup.Strength;
                enemyHp = group.EnemyHP * enemyGroup.Strength;
                enemyGold = 0;
            }
            
            // Cleared on every start, so SetEnemyReduceValue must be called after StartSpawn for
            // these three to apply; killEnemyHp and enemyReload keep their earlier values.
            reduceEnemyAttack = 0;
            reduceEnemyHp = 0;
            addEnemySpeed = 0;
            BattleAgent.Instance.DispatchChallengeStart();
            InitPortals(troops);
            // Cleared because StopAllCoroutines ended the old groups without removing their
            // entries.
            groups.Clear();
            if (troops != null && battleMode != BattleMode.Idle)
            {
                for (int i = 0; i < troops.Count / 5; i++)
                {
                    // One coroutine is started per five-number entry, all at once; each entry's
                    // own delay staggers them.
                    StartCoroutine(SpawnGroup(troops, i));
                }
            }
        }

        /// <summary>
        /// Holds one entry per running SpawnGroup. Only the count is read, and every entry is true.
        /// </summary>
        List<bool> groups = new List<bool>();

        public void SetEnemyReduceValue(float reduceHp, float reduceAttack, float killHp, float enemyReload,
            float addEnemySpeedRate = 0)
        {
            reduceEnemyAttack = reduceAttack;
            reduceEnemyHp = reduceHp;
            killEnemyHp = killHp;
            this.enemyReload = enemyReload;
            addEnemySpeed = addEnemySpeedRate;
        }
        
        /// <summary>
        /// Runs one troop entry, made up of enemy id, count, initial delay, interval and spawn
        /// code.
        /// </summary>
        IEnumerator SpawnGroup(List<float> troops, int group)
        {
            // Added before the first yield, so all groups started in the same frame are counted
            // before any of them can finish.
            groups.Add(true);
            int enemyId = (int) troops[group * 5 + 0];
            int enemyCount = (int) troops[group * 5 + 1];
            float delayTime = troops[group * 5 + 2];
            float deltaTime = troops[group * 5 + 3];
            int spawnPos = (int) troops[group * 5 + 4];
            yield return new WaitForSeconds(delayTime);
            // The counter advances only outside Idle mode. In Idle the loop keeps running and
            // spawns whenever fewer than maxIdleEnemyCount enemies are alive.
            for (int i = 0; i < enemyCount;)
            {
                if (battleMode != BattleMode.Idle || unitMgr.enemies.Count < maxIdleEnemyCount)
                {
                    // The pause is checked after the cap test, so one spawn happens as soon as the
                    // pause lifts.
                    while (isPause)                               
                    {
                        yield return null;
                    }
                    SpawnEnemy(enemyId, spawnPos);
                }

                if (battleMode != BattleMode.Idle)
                {
                    i++;
                }
                
                // There is no wait after the last enemy, so a group of 3 with a 2 second interval
                // takes its delay plus 4 seconds.
                if (i < enemyCount)
                {
                    yield return new WaitForSeconds(deltaTime * (1 - TroopsIntervalReduceRate));
                }
            }

            // Removes one entry; which one does not matter, since the list only counts.
            groups.RemoveAt(0);
            if (battleMode == BattleMode.ClimbTower)
            {
                // ClimbTower waits one more second before checking whether every group has
                // finished, then starts the win check and clears LoadingClimbEnemy.
                yield return new WaitForSeconds(1);
                if (groups.Count == 0 && battleMode != BattleMode.Idle)
                {
                    unitMgr.StartCheckGameWin();
                    LoadingClimbEnemy = false;
                }
            }
            else
            {
                if (groups.Count == 0 && battleMode != BattleMode.Idle)
                    unitMgr.StartCheckGameWin();
            }
        }

        /// <summary>
        /// Resolves a spawn code to a point and adds a random offset within a square of side range
        /// centred on it. For example, a range of 4 gives up to 2 units either way on x and z.
        /// </summary>
        void SpawnEnemy(int enemyId, int spawnPos)
        {
            SpawnerPoint spawnPosition;
            if (spawnPos == 0)
            {
                spawnPosition = randomSpawnPositions[spawnPoint % randomSpawnPositions.Length];
            }
            else
            {
                spawnPosition = fixedSpawnPositions[spawnPos - 1];
            }

            var offset = new Vector3(Random.Range(-spawnPosition.range / 2, spawnPosition.range / 2), 0,
                Random.Range(-spawnPosition.range / 2, spawnPosition.range / 2));

            if (spawnPosition == null)
            {
                Debug.Log("switch spawnPosition is null");
            }
            var p = spawnPosition.transform.position + offset;
            SpawnEnemy(enemyId, p, true);
            // Advances on fixed-point spawns as well, so the random-point rotation also moves on
            // when groups mix codes.
            spawnPoint++;
        }

        /// <summary>
        /// Looks up a per-level value and falls back to the first entry. With three entries, level
        /// 1 gives the second entry, while level 5 and level -1 give the first; a null or empty
        /// list gives the type default.
        /// </summary>
        public static T GetArg<T>(List<T> args, int level)
        {
            if (args == null ||  args.Count == 0)
                return default(T);
            if (level <= 0)
                return args[0];

            if (args.Count > level)
                return args[level];
            if (args.Count >= 1)
                return args[0];
            return default(T);
        }
        
        /// <summary>
        /// Pulls the enemy's model from EzPool and sets it up in the callback using the current
        /// multipliers. isDropItem enables gold and the birth effect, and spawned receives the
        /// finished unit last.
        /// </summary>
        public void SpawnEnemy(int enemyId, Vector3 spawnPosition, bool isDropItem = false, System.Action<Unit> spawned=null)
        {
            table.EnemyDefine enemyDef = table.Config.Instance.GetEnemyById(enemyId);
            EzPool.TrySpawn(enemyDef.Model, spawnPosition, (enemy) =>
            {
                // Faces the world origin, which is also the navigation destination set below.
                enemy.transform.LookAt(Vector3.zero);
                enemy.transform.localScale = Vector3.one * enemyDef.ModelSize;
                var health = enemy.GetComponent<Health>();
                // With enemyHp 1000, Hp 2 and reduceEnemyHp 0.1 this gives 1800. Current health is
                // then cut from maxHealth, so killEnemyHp 0.25 starts the enemy at 75 percent.
                health.SetHealth(enemyHp * enemyDef.Hp * (1 - reduceEnemyHp));
                health.health =  health.maxHealth *(1-killEnemyHp);
                var unit = enemy.GetComponent<Unit>();
                unit.unitTeam = UnitTeam.Enemy;
                float damage = 0;
                // Idle enemies deal no damage. Two listed ids scale their attack by the HP
                // multiplier instead of the attack multiplier.
                if (battleMode != BattleMode.Idle)
                {
                    if (enemyDef.Id == 4 || enemyDef.Id == 1004)
                    {
                        damage = enemyHp * enemyDef.Atk;
                    }
                    else
                    {
                        damage = enemyAtk * enemyDef.Atk;
                    }

                    damage *= (1 - reduceEnemyAttack);
                }

                // Boss mode replaces health and damage with growth curves over the whole seconds
                // since StartSpawn, ignoring the reductions. Coefficients 100, 10 and 1.01 give
                // (100 + 10 * 5) * 1.01^5, about 157.7 health, at 5 seconds.
                if (battleMode == BattleMode.Boss && bossParams != null && bossParams.TryGetValue(enemyId, out var @params))
                {
                    var castTime = Mathf.FloorToInt(Time.time - startSpawnTime);
                    var newHealth = (@params[0] + @params[1] * castTime) *
                                    Mathf.Pow(@params[2], castTime);
                    health.SetHealth(newHealth);
                    damage = (@params[3] + @params[4] * castTime) *
                             Mathf.Pow(@params[5], castTime);
                }

                var attr = enemy.RequireComponent<Attr>();
                attr.Reset();
                attr.damage = damage;
                attr.id = enemyId;
                attr.weight = enemyDef.Weight;
                attr.die = enemyDef.Die;
                attr.dieSound = enemyDef.DieSound;
                var nma = enemy.GetComponent<NavMeshAgent>();
                if (nma != null)
                {
                    // Snaps the spawn point to the nearest navmesh point within 1000 units and
                    // warps the agent there. If sampling fails, the agent is left untouched and
                    // the unsnapped position is kept for the birth effect.
                    if (NavMesh.SamplePosition(spawnPosition, out var hit, 1000, NavMesh.AllAreas))
                    {
                        spawnPosition = hit.position;
                        nma.Warp(spawnPosition);
                        if (BattleAgent.Instance.PauseBehaviour)
                        {
                            nma.isStopped = true;
                        }
                        else
                        {
                            nma.isStopped = false;
                        }
                        nma.destination = Vector3.zero;
                        // MoveSpeed 3 with rates 0.2 and 0.1 gives a speed of 3.9.
                        nma.speed = enemyDef.MoveSpeed * (1 + enemyMoveIncreaseReate + addEnemySpeed);
                    }
                }

                if (enemy.TryGetComponent<UnitBehavior>(out var behavior))
                {
                    behavior.Reset();
                    behavior.enabled = true;
                }

                // The listed ids get a shield sized from the enemy's first two ParamsFloat values
                // times the HP multiplier, and two of them also show a shield child under their
                // model.
                if (enemyDef.Id == maxIdleEnemyCount || enemyDef.Id == 13 || enemyDef.Id == 1012
                    || enemyDef.Id == 1013 ||enemyDef.Id == 1034 || enemyDef.Id == 1036)
                {
                    var shield = enemy.RequireComponent<Shield>();
                    var us = enemyDef.ParamsFloat[0] * enemyHp;
                    var ar = enemyDef.ParamsFloat[1] * enemyHp;
                    shield.Init(us, ar);
                    if (enemyDef.Id == 1034 || enemyDef.Id == 1036)
                    {
                        var bodyM = enemyDef.Id == 1034
                            ? "monster_34"
                            : "monster_36";
                        enemy.transform.Find(bodyM + "/shield_m1").gameObject
                            .SetActive(true);
                    }
                }
                else
                {
                    // Any other enemy that carries a Shield has it initialised to zero.
                    var shield = enemy.GetComponent<Shield>();
                    if (shield != null)
                    {
                        shield.Init(0, 0);
                    }
                }

                for (int i = 0; i < unit.weapons.Length; i++)
                {
                    var weaponAttr = unit.weapons[i].GetComponent<WeaponAttr>();
                    if (weaponAttr != null)
                    {
                        weaponAttr.Reset();
                        weaponAttr.ResetAmmo();
                    }
                }

                // Gold is the region's per-wave amount shared by weight: a region value of 500,
                // enemy Gold 10 and group Gold 100 give 50. Wave 1 reads index 0 through GetArg.
                var dropItem = enemy.GetComponent<DropItem>();
                if (isDropItem)
                {
                    if (battleMode == BattleMode.Challenge)
                    {
                        dropItem.gold = GetArg(regionDef.L1Gold, wave - 1) * enemyDef.Gold /
                                        enemyGold;
                    }
                    else if (battleMode == BattleMode.Develop)
                    {
                        dropItem.gold = GetArg(regionDef.L2Gold, wave - 1) * enemyDef.Gold /
                                        enemyGold;
                    }
                    else if (battleMode == BattleMode.Rob)
                    {
                        dropItem.gold = GetArg(regionDef.L1Gold, wave - 1) * enemyDef.Gold /
                                        enemyGold;
                    }
                    else if (battleMode == BattleMode.Endless)
                    {
                        dropItem.gold = GetArg(regionDef.L1Gold, 49) * enemyDef.Gold /
                                        enemyGold; //无限模式禁止打小怪，固定用最大值
                    }
                    else if (battleMode == BattleMode.ClimbTower)
                    {
                        // ClimbTower uses the enemy's share alone, with no region amount.
                        dropItem.gold = enemyDef.Gold / enemyGold;
                    }
                    else
                    {
                        dropItem.gold = 0;
                    }
                }
                else
                {
                    dropItem.gold = 0;
                }
                //生成加速攻速
                if (enemyReload != 0)
                {
                    foreach (var weapon in unit.weapons)
                    {
                        if (weapon.TryGetComponent<WeaponAttr>(out var wa))
                        {
                            wa.reloadTime /= 1 + enemyReload;
                            wa.fireRate /= 1 + enemyReload;
                        }

                    }
                }

                // Registered before the spawn event fires, so listeners already find the unit in
                // UnitMgr.
                unitMgr.AddEnemy(unit);
                BattleAgent.Instance.DispatchEnemySpawn(enemyId);
                if (battleMode == BattleMode.ClimbTower)
                {
                    //爬塔立刻开始战斗
                    var animancer = enemy.GetComponentInChildren<NamedAnimancerComponent>();
                    if (animancer)
                    {
                        animancer.TryPlay("stand", 0.2f);
                    }
                }

                // Ground units get a birth effect at the snapped position, except in Boss mode or
                // when spawned without drops. Air units are lifted to height 8.
                if (!Util.HasTag(unit.unitTag, UnitTag.Air))
                {
                    if (battleMode != BattleMode.Boss && isDropItem)
                    {
                        EzPool.TrySpawn("birth1", spawnPosition, null, false);
                    }
                }
                else
                {
                    unit.transform.position = new Vector3(unit.transform.position.x, 8, unit.transform.position.z);
                }

                spawned?.Invoke(unit);
            }, true);
        }

        /// <summary>
        /// Ends every group and portal coroutine; the leftover groups entries are cleared by the
        /// next StartSpawn.
        /// </summary>
        public void StopSpawn()
        {
            LoadingClimbEnemy = false;
            StopAllCoroutines();
        }
        
        /// <summary>
        /// Returns false for the editor modes and for Idle.
        /// </summary>
        public bool IsNotEditMode()
        {
            var mode = BattleMode;
            return mode != BattleMode.EditHero &&
                   mode != BattleMode.EditTower &&
                   mode != BattleMode.EditTowerMain &&
                   mode != BattleMode.Idle &&
                   mode != BattleMode.EditMegaMonster &&
                   mode != BattleMode.EditGem &&
                   mode != BattleMode.EditSatellite;
        }

        private long eid;
        /// <summary>
        /// Holds pveId * 100 + wave from the last StartSpawn.
        /// </summary>
        public int level;
        public bool LoadingClimbEnemy;
    }
}
