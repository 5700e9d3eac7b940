/*
 * Keeps the battle's live rosters of friend, enemy and satellite units and is the one place units
 * join, leave or are wiped from a fight. Adding a unit gives it a fresh id from a shared counter,
 * points its weapons and bullet layers at the other side and moves its objects to its side's
 * layer; the remove methods reverse that and run death effects. Target searches, the special
 * strikes and the low-health pickers read those same lists, so a unit is only found while it is
 * still on its roster. Update polls the win and lose tests only after StartCheckGameWin or
 * StartCheckGameLose has armed them, and each test disarms both once it fires.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Battle
{
    public class UnitMgr : MonoBehaviour
    {
        /// <summary>
        /// Live rosters. AddFriend, AddEnemy and AddSatellite append to them, and the remove and
        /// kill methods take units back out, so a unit is only targetable while it is listed here.
        /// </summary>
        public List<Unit> friends = new List<Unit>();
        public List<Unit> enemies = new List<Unit>();
        public List<Unit> satellites = new List<Unit>();
        /// <summary>
        /// Tower objects that KillAllFriends despawns and clears. They are held here as
        /// GameObjects, not as Units.
        /// </summary>
        public List<GameObject> deadTowers = new List<GameObject>();

        /// <summary>
        /// Tower ids. GetDieTowersUid sorts this list in place and hands back the list itself, not
        /// a copy.
        /// </summary>
        public List<int> dieTowers = new List<int>();

        /// <summary>
        /// Bit masks from LayerMask.GetMask, used to OR and clear bits in bullet masks. The two int
        /// layers below are layer indices from NameToLayer, used to move objects onto a layer.
        /// </summary>
        private int enemyMask; //Layer enemy
        private int friendMask; //Layer friend

        private int enemyLayer;
        private int friendLayer;

        /// <summary>
        /// Running sum of the Attr.taunt of every friend: AddFriend adds it, RemoveFriend subtracts
        /// it and KillAllFriends resets it to zero.
        /// </summary>
        public int totalTaunt;
        private BattleAgent battleAgent;
        private Spawner spawner;
        private bool checkGameWin;
        private bool checkGameLose;

        /// <summary>
        /// Set in Awake, so other code can reach this instance from its own Start onward.
        /// </summary>
        public static UnitMgr Instance;

        private void Awake()
        {
            Instance = this;
            this.enemyMask = LayerMask.GetMask("Enemy");
            this.friendMask = LayerMask.GetMask("Friend");
            this.enemyLayer = LayerMask.NameToLayer("Enemy");
            this.friendLayer = LayerMask.NameToLayer("Friend");
        }

        /// <summary>
        /// Both components are read from this same GameObject.
        /// </summary>
        private void Start()
        {
            battleAgent = GetComponent<BattleAgent>();
            spawner = GetComponent<Spawner>();
        }

        /// <summary>
        /// Walks the list from the end and skips null slots. Each unit is marked dead first, so any
        /// search still holding its id skips it. A TowerDead part means the whole tower root goes
        /// back to the pool, not only the unit's own object.
        /// </summary>
        public void KillAllEnemies()
        {
            for (var i = enemies.Count - 1; i >= 0; i--)
            {
                var unit = enemies[i];
                if (null == unit)
                    continue;

                unit.UnitId.IsDead = true;
                var towerDead = unit.GetComponent<TowerDead>();
                if (towerDead != null)
                {
                    EzPool.TryDespawn(towerDead.root);
                }
                else
                {
                    EzPool.TryDespawn(unit.gameObject);
                }
            }
            // After the roster is cleared, every coroutine here is stopped. That includes a
            // running MegaMonster2 sweep. Both check flags are dropped so no win or lose fires
            // against the now-empty list.
            enemies.Clear();
            battleAgent.DispatchDespawnAllUnits();
            battleAgent.StopAllCoroutines();
            StopAllCoroutines();
            checkGameWin = false;
            checkGameLose = false;
        }

        /// <summary>
        /// Same teardown for the player's side, plus the taunt total and the tower lists that only
        /// friends use.
        /// </summary>
        public void KillAllFriends()
        {
            for (var i = friends.Count - 1; i >= 0; i--)
            {
                Unit unit = friends[i];
                unit.UnitId.IsDead = true;
                var towerDead = unit.GetComponent<TowerDead>();
                if (towerDead != null)
                {
                    EzPool.TryDespawn(towerDead.root);
                }
                else
                {
                    EzPool.TryDespawn(unit.gameObject);
                }
            }
            friends.Clear();
            totalTaunt = 0;
            foreach (var towerGo in deadTowers)
            {
                EzPool.TryDespawn(towerGo);
            }
            deadTowers.Clear();
            dieTowers.Clear();
            battleAgent.DispatchDespawnAllUnits();
        }

        public void KillAllSatellites()
        {
            for (var i = satellites.Count - 1; i >= 0; i--)
            {
                Unit unit = satellites[i];
                unit.UnitId.IsDead = true;
                EzPool.TryDespawn(unit.gameObject);
            }
            satellites.Clear();
        }

        /// <summary>
        /// Hits every non-boss unit of the side opposite attackTeam for a share of its max health.
        /// For example, with maxHealth 1000 and damageRate 0.1 it deals 100. The return value adds
        /// up the real amounts ChangeHealth reports, not the requested damage.
        /// </summary>
        public float DamageEnemies(UnitTeam attackTeam, float damageRate)
        {
            List<Unit> targets;
            if (attackTeam == UnitTeam.Friend)
            {
                targets = enemies;
            }
            else
            {
                targets = friends;
            }
            float sum = 0;
            for (int i = targets.Count - 1; i >= 0; i--)
            {
                Unit unit = targets[i];
                if (Util.HasTag(unit.unitTag, UnitTag.Boss))
                {
                    continue;
                }
                var health = unit.GetComponent<Health>();
                if (health != null)
                {
                    float damage = (float)health.maxHealth * damageRate;
                    unit.GetComponent<Health>().ChangeHealth(-damage, out float real);
                    BattleAgent.Instance.ShowNum(damage, unit.transform.position);
                    sum += real;
                }
            }
            return sum;
        }

        /// <summary>
        /// Only friends and enemies are paused. Satellites keep running.
        /// </summary>
        public void SetBehaviorPause(bool pause)
        {
            foreach (var unit in friends)
            {
                if (unit.TryGetComponent<UnitBehavior>(out var behavior))
                {
                    behavior.isPause = pause;
                }
            }

            foreach (var unit in enemies)
            {
                if (unit.TryGetComponent<UnitBehavior>(out var behavior))
                {
                    behavior.isPause = pause;
                }
            }
        }

        /// <summary>
        /// Strikes ground units of the opposing side inside range of center. A non-boss takes
        /// healthRate percent of its max health plus the flat damage: with maxHealth 2000,
        /// healthRate 5 and damage 50 it takes 150. A boss takes only the flat damage. A stun
        /// follows only if the hit left the unit alive, and the total is reported once at the end
        /// under the constant key.
        /// </summary>
        public void MegaMonster1(UnitTeam attackTeam, Vector3 center,float range, float healthRate, float damage, float duration)
        {
            float sum = 0;
            foreach (var unitId in FindUnits(attackTeam == UnitTeam.Enemy ? UnitTeam.Friend : UnitTeam.Enemy, UnitTag.Land,
                         TargetRule.None, range, center))
            {
                var unit = unitId.unit;
                if (Util.HasTag(unit.unitTag, UnitTag.Land) && unit.TryGetComponent<Health>(out var health))
                {
                    var dam = damage;
                    if (!unit.unitTag.HasFlag(UnitTag.Boss))
                    {
                        dam = (float)(health.maxHealth * healthRate / 100 + damage);
                    }
                    BattleAgent.Instance.DamageTarget(null, unit.UnitId, dam);
                    sum += dam;
                    if (!unit.UnitId.IsDead)
                    {
                        unit.GetComponent<BuffMgr>().AddBuff(new BuffArgs() { duration = duration, type = BuffType.Stun });
                    }
                }
            }

            battleAgent.CountDamage(attackTeam, 10_0001, sum);
        }

        /// <summary>
        /// Starts a timed sweep as a coroutine on this component, so KillAllEnemies'
        /// StopAllCoroutines cancels it.
        /// </summary>
        public void MegaMonster2(UnitTeam attackTeam, Vector3 start,Vector3 end,  float healthRate, float damage, float duration)
        {
            StartCoroutine(InnerMegaMonster2(attackTeam, start, end, healthRate, damage, duration));
        }

        /// <summary>
        /// Runs one tick every 0.5 s while time is at most 5 + duration; with duration 2 that is 15
        /// ticks (time 0 to 7). Hit units collect in units so each one is damaged at most once.
        /// </summary>
        IEnumerator InnerMegaMonster2(UnitTeam attackTeam, Vector3 start,Vector3 end, float healthRate, float damage, float duration)
        {
            List<UnitId> units = new List<UnitId>();
            float time = 0;
            while (time <= 5f + duration)
            {
                // Each tick re-stuns every non-boss air unit on the target side for 0.6 s. That is
                // longer than the 0.5 s tick, so the stuns overlap for the whole sweep.
                var targetTem = attackTeam == UnitTeam.Enemy ? friends : enemies;
                BuffArgs stun = new BuffArgs
                {
                    type = BuffType.Stun,
                    duration = 0.6f
                };
                foreach (var unit in targetTem)
                {
                    if (Util.HasTag(unit.unitTag, UnitTag.Boss) || !Util.HasTag(unit.unitTag, UnitTag.Air))
                    {
                        continue;
                    }
                    unit.GetComponent<BuffMgr>().AddBuff(stun);
                }

                // During the first 5 s the hit point moves along the line from start to end. At
                // time 2.5 it sits halfway. Air units within 4.5 of that point are damaged,
                // skipping any already in units.
                if (time <= 5f)
                {
                    
                    List<UnitId> targets = FindUnits(attackTeam == UnitTeam.Enemy ? UnitTeam.Friend : UnitTeam.Enemy, UnitTag.Air,
                        UnitTag.None,TargetRule.None, 4.5f, Vector3.Lerp(start,end, time / 5f),
                         units);
                
                    foreach (var target in targets)
                    {
                        if (target.unit.TryGetComponent<Health>(out var health))
                        {
                            float damageHealth = damage;
                            if (!Util.HasTag(target.unit.unitTag, UnitTag.Boss))
                            {
                                // The percent share is added only for non-bosses. Each hit is
                                // counted on its own under the constant key.
                                damageHealth += (float)(health.maxHealth * healthRate / 100);
                            }
                            BattleAgent.Instance.DamageTarget(null, target, damageHealth);
                            battleAgent.CountDamage(attackTeam, 10_0002, damageHealth);
                        }
                    }

                    units.AddRange(targets);
                }
                time += 0.5f;
                yield return new WaitForSeconds(0.5f);
            }
        }

        /// <summary>
        /// Every unit of the opposing side is stunned. The vulnerable buff is added with the same
        /// duration only when vulnerable is above zero.
        /// </summary>
        public void StunAndVulnerableAllEnemies(UnitTeam attackTeam, float duration, float vulnerable)
        {
            List<Unit> targets;
            if (attackTeam == UnitTeam.Friend)
            {
                targets = enemies;
            }
            else
            {
                targets = friends;
            }
            foreach (var unit in targets)
            {
                var buffMgr = unit.GetComponent<BuffMgr>();
                buffMgr.AddBuff(new BuffArgs()
                {
                    duration = duration,
                    type = BuffType.Stun,
                });
                if (vulnerable>0)
                {
                    buffMgr.AddBuff(new BuffArgs()
                    {
                        duration = duration,
                        type = BuffType.Vulnerable,
                        value = vulnerable
                    });
                }
            }
        }

        /// <summary>
        /// ++uid runs before the read, so the first unit ever added gets 1. Friends, enemies and
        /// satellites all draw from this one counter, so ids never repeat across sides.
        /// </summary>
        public void AddEnemy(Unit unit)
        {
            unit.UnitId = new UnitId() { uid = ++uid, IsDead = false , unit = unit};
            unit.unitTeam = UnitTeam.Enemy;
            unit.RequireComponent<BuffMgr>();
            //改变武器攻击目标，根据攻击阵营计算Layer
            foreach (var weapon in unit.weapons)
            {
                weapon.targetTeam = UnitTeam.Friend;
                if (weapon is IBulletWeapon bulletWeapon)
                {
                    LayerMask mask = bulletWeapon.BulletLayerMask;
                    // Adds the friend layer bit to the bullet mask and clears the enemy bit, so
                    // enemy bullets can hit friends but not their own side. Any other bits already
                    // in the mask are kept.
                    mask = (mask | friendMask) & ~enemyMask;
                    bulletWeapon.BulletLayerMask = mask;
                }
            }
            Util.SetChildrenLayer(unit.gameObject, enemyLayer);
                
            // RemoveEnemy turns the collider off, so it has to be turned back on when a pooled
            // object joins a roster again.
            if (unit.TryGetComponent<Collider>(out var collider))
            {
                collider.enabled = true;
            }
            enemies.Add(unit);
        }

        public void AddEnemy(GameObject go)
        {
            AddEnemy(go.GetComponent<Unit>());
        }

        /// <summary>
        /// Mirrors AddEnemy for the player side and also adds the unit's taunt to totalTaunt. A
        /// friend must carry an Attr, since its taunt is read without a null check.
        /// </summary>
        public void AddFriend(Unit unit)
        {
            unit.UnitId = new UnitId() { uid = ++uid, IsDead = false , unit = unit}; 
            unit.unitTeam = UnitTeam.Friend;
            unit.RequireComponent<BuffMgr>();
            var attr = unit.GetComponent<Attr>();
            totalTaunt += attr.taunt;
            foreach (var weapon in unit.weapons)
            {
                weapon.targetTeam = UnitTeam.Enemy;
                if (weapon is IBulletWeapon bulletWeapon)
                {
                    LayerMask mask = bulletWeapon.BulletLayerMask;
                    mask = (mask | enemyMask) & ~friendMask;
                    bulletWeapon.BulletLayerMask = mask;
                }
            }
            Util.SetChildrenLayer(unit.gameObject, friendLayer);
            if (unit.TryGetComponent<Collider>(out var collider))
            {
                collider.enabled = true;
            }
            friends.Add(unit);
        }
        public void AddFriend(GameObject go)
        {
            AddFriend(go.GetComponent<Unit>());
        }

        /// <summary>
        /// The unit is flagged dead and dropped from the roster before any despawn, so searches
        /// ignore it from now on. Its taunt is taken back out of totalTaunt. With playDead, a Dead
        /// component plays the death; otherwise the object is despawned at once, and the die effect
        /// spawns at its position either way. Without playDead, a tower goes back to the pool
        /// through its TowerDead root. DispatchDead runs on both paths.
        /// </summary>
        public void RemoveFriend(GameObject go, bool playDead = true)
        {
            var unit = go.GetComponent<Unit>();
            unit.UnitId.IsDead = true;
            friends.Remove(unit);
            Attr attr = go.GetComponent<Attr>();
            totalTaunt -= attr.taunt;
            if (playDead)
            {
                unit.UnitId.IsDead = true;
                var dead = unit.GetComponent<Dead>();
                if (unit.TryGetComponent<UnitBehavior>(out var behavior))
                {
                    behavior.enabled = false;
                }
                if (dead != null)
                    dead.DoDead();
                else
                    EzPool.TryDespawn(go);
                if (!string.IsNullOrEmpty(attr.die))
                {
                    EzPool.TrySpawn(attr.die, go.transform.position);
                }
            }
            else
            {
                unit.UnitId.IsDead = true;
                var towerDead = go.GetComponent<TowerDead>();
                if (towerDead != null)
                {
                    EzPool.TryDespawn(towerDead.root);
                }
                else
                {
                    EzPool.TryDespawn(go);
                }
            }

            unit.DispatchDead();
        }

        /// <summary>
        /// Overload that passes UnitTag.None as the tag to exclude.
        /// </summary>
        public List<UnitId> FindUnits(UnitTeam team, UnitTag unitTag, TargetRule rule, float range, Vector3 center,
            List<UnitId> exclude = null)
        {
            return FindUnits(team, unitTag, UnitTag.None, rule, range, center, exclude);

        }

        /// <summary>
        /// The weapons aim at whichever side is opposite playerTeam, with bullet masks set the same
        /// way as in AddFriend or AddEnemy. The unit's objects always go on the friend layer,
        /// whatever playerTeam is.
        /// </summary>
        public void AddSatellite(Unit unit, UnitTeam playerTeam)
        {
            unit.UnitId = new UnitId() { uid = ++uid, IsDead = false , unit = unit}; 
            unit.unitTeam = UnitTeam.Satellite;
            unit.RequireComponent<BuffMgr>();
            foreach (var weapon in unit.weapons)
            {
                if (playerTeam == UnitTeam.Friend)
                {
                    weapon.targetTeam = UnitTeam.Enemy;
                    if (weapon is IBulletWeapon bulletWeapon)
                    {
                        LayerMask mask = bulletWeapon.BulletLayerMask;
                        mask = (mask | enemyMask) & ~friendMask;
                        bulletWeapon.BulletLayerMask = mask;
                    }
                }
                else
                {
                    weapon.targetTeam = UnitTeam.Friend;
                    if (weapon is IBulletWeapon bulletWeapon)
                    {
                        LayerMask mask = bulletWeapon.BulletLayerMask;
                        mask = (mask | friendMask) & ~enemyMask;
                        bulletWeapon.BulletLayerMask = mask;
                    }
                }
            }
            Util.SetChildrenLayer(unit.gameObject, friendLayer);
            if (unit.TryGetComponent<Collider>(out var collider))
            {
                collider.enabled = true;
            }
            satellites.Add(unit);
        }
        public void AddSatellite(GameObject go, UnitTeam playerTeam)
        {
            AddSatellite(go.GetComponent<Unit>(), playerTeam);
        }

        /// <summary>
        /// Flags the unit dead after taking it off the roster, then returns it to the pool.
        /// </summary>
        public void RemoveSatellite(GameObject go)
        {
            var unit = go.GetComponent<Unit>();
            satellites.Remove(unit);
            unit.UnitId.IsDead = true;
            EzPool.TryDespawn(go);
        }

        /// <summary>
        /// Returns every match, not just one. Each scan begins at a random index and wraps around,
        /// so the order of the result changes from call to call. A match must carry unitTag, lack
        /// excludeTag, be visible, be outside exclude and lie within range of center, measured
        /// between the ToVector2 positions. Only Enemy and Friend are searched; any other team
        /// value gives an empty list.
        /// </summary>
        public List<UnitId> FindUnits(UnitTeam team, UnitTag unitTag, UnitTag excludeTag, TargetRule rule, float range, Vector3 center,
            List<UnitId> exclude = null)
        {
            var ret = new List<UnitId>();
            void GetUUAction(List<Unit> targets)
            {
                var r = UnityEngine.Random.Range(0, targets.Count);
                for (var i = 0; i < targets.Count; i++)
                {
                    // With r = 2 and 5 units, the visit order is 2, 3, 4, 0, 1.
                    var j = (r + i) % targets.Count;
                    Unit it = targets[j];
                    if (it.UnitId.IsDead)
                        continue;
                    if (Util.HasTag(it.unitTag, UnitTag.Invisible))
                        continue;
                    if (exclude != null && exclude.Contains(it.UnitId))
                        continue;
                    if (Util.HasTag(it.unitTag, unitTag))
                    {
                        if (Util.HasTag(it.unitTag, excludeTag))
                            continue;
                        if (Vector2.Distance(it.transform.position.ToVector2(), center.ToVector2()) > range)
                            continue;
                        ret.Add(it.UnitId);
                    }
                }
            }

            // The friend-side scan uses the same filters, except that it has no IsDead test.
            void GetUUAction2(List<Unit> targets)
            {
                var r = UnityEngine.Random.Range(0, targets.Count);
                for (var i = 0; i < targets.Count; i++)
                {
                    var j = (r + i) % targets.Count;
                    Unit it = targets[j];
                    if (it.unitTag.HasFlag(UnitTag.Invisible))
                        continue;
                    if (!Util.HasTag(it.unitTag, unitTag))
                        continue;
                    if (Util.HasTag(it.unitTag, excludeTag))
                        continue;
                    if (exclude != null && exclude.Contains(it.UnitId))
                        continue;
                    if (Vector2.Distance(it.transform.position.ToVector2(), center.ToVector2()) > range)
                        continue;
                    ret.Add(it.UnitId);
                }
            }

            if (team == UnitTeam.Enemy)
            {
                GetUUAction(enemies);
            }
            if (team == UnitTeam.Friend)
            {
                GetUUAction2(friends);
            }
            return ret;
        }

        /// <summary>
        /// Overload that passes UnitTag.None as the tag to exclude.
        /// </summary>
        public UnitId FindUnit(UnitTeam team, UnitTag unitTag, TargetRule rule, float range, Vector3 center,
            List<UnitId> exclude = null)
        {
            return FindUnit(team, unitTag, UnitTag.None, rule, range, center, exclude);

        }

        /// <summary>
        /// Picks a single unit, or null when nothing qualifies. Enemy searches use TargetFirstTaunt
        /// and Friend searches use TargetFirstTaunt2. Both write into ret, and the bool they return
        /// is not used.
        /// </summary>
        public UnitId FindUnit(UnitTeam team, UnitTag unitTag, UnitTag excludeTag, TargetRule rule, float range, Vector3 center = default,
            List<UnitId> exclude = null)
        {
            UnitId ret = null;
            // Target search used for the Enemy side. The scan starts at a random index and wraps,
            // so ties between equal candidates are broken at random. For Taunt, AirFirst and
            // AirLast it stops at the first qualifying unit; for None (any unit, the nearest),
            // Nearest and Farthest it runs to the end.
            bool TargetFirstTaunt(List<Unit> targets)
            {
                // Start values for the Nearest/None and Farthest searches: any real distance beats
                // them on the first candidate.
                float distMin = float.MaxValue;
                float distMax = float.MinValue;
                int start = UnityEngine.Random.Range(0, targets.Count);
                for (int j = 0; j < targets.Count; j++)
                {
                    int realJ = (start + j) % targets.Count;
                    Unit it = targets[realJ];
                    if (it.UnitId.IsDead)
                        continue;
                    if (Util.HasTag(it.unitTag, UnitTag.Invisible))
                        continue;
                    if (exclude != null && exclude.Contains(it.UnitId))
                        continue;
                    if (!Util.HasTag(it.unitTag, unitTag))
                        continue;
                    if (Util.HasTag(it.unitTag, excludeTag))
                        continue;
                    float v = Vector2.Distance(it.transform.position.ToVector2(), center.ToVector2());
                    if (v > range)
                        continue;
                    switch (rule)
                    {
                        case TargetRule.Taunt:
                        {
                            ret = it.UnitId;
                            return true;
                        }
                        case TargetRule.None:
                        case TargetRule.Nearest:
                        {
                            if (v<distMin)
                            {
                                distMin = v;
                                ret = it.UnitId;
                            }
                            break;
                        }
                        case TargetRule.Farthest:
                        {
                            if (v>distMax)
                            {
                                distMax = v;
                                ret = it.UnitId;
                            }
                            break;
                        }
                        case TargetRule.AirFirst:
                        {
                            // AirFirst keeps the latest candidate as a fallback and stops at the
                            // first air unit. AirLast does the same and stops at the first non-air
                            // unit.
                            ret = it.UnitId;
                            if (Util.HasTag(it.unitTag, UnitTag.Air))
                                return true;
                            break;
                        }
                        case TargetRule.AirLast:
                        {
                            ret = it.UnitId;
                            if (!Util.HasTag(it.unitTag, UnitTag.Air))
                                return true;
                            break;
                        }
                    }
                }

                return true;
            }

            bool TargetFirstTaunt2(List<Unit> targets)
            {
                // Recounted from the candidate list instead of the field totalTaunt, so the weight
                // only covers visible, non-excluded, in-range units that carry unitTag and lack
                // excludeTag. Dead units still add to it.
                int totalTaunt = 0;
                for (int i = 0; i < targets.Count; i++)
                {
                    Unit it = targets[i];
                    if (Util.HasTag(it.unitTag, unitTag))
                    {
                        if (Util.HasTag(it.unitTag, excludeTag))
                            continue;
                        if (it.unitTag.HasFlag(UnitTag.Invisible))
                            continue;
                        if (exclude != null && exclude.Contains(it.UnitId))
                            continue;
                        if (Vector2.Distance(it.transform.position.ToVector2(), center.ToVector2()) > range)
                            continue;
                        Attr attr = it.GetComponent<Attr>();
                        totalTaunt += attr.taunt;
                    }
                }

                // Weighted taunt pick. index is drawn from 0 to totalTaunt - 1, and each candidate
                // that passes the filters subtracts its taunt after its turn. For example, with
                // taunts 1 and 2 scanned in that order, index 0 or 1 selects the first unit, and
                // index 2 drops to 1 and selects the second. When totalTaunt is 0, Random.Range(0,
                // 0) yields 0, so the first candidate whose taunt is at least 0 wins.
                int index = Mathf.Min(UnityEngine.Random.Range(0, totalTaunt), totalTaunt);
                int start = UnityEngine.Random.Range(0, targets.Count);
                float distMin = float.MaxValue;
                float distMax = float.MinValue;
                for (int j = 0; j < targets.Count; j++)
                {
                    int realJ = (start + j) % targets.Count;
                    Unit it = targets[realJ];
                    Attr attr = it.GetComponent<Attr>();
                    if (it.unitTag.HasFlag(UnitTag.Invisible))
                        continue;
                    if (!Util.HasTag(it.unitTag, unitTag))
                        continue;
                    if (Util.HasTag(it.unitTag, excludeTag))
                        continue;
                    if (exclude != null && exclude.Contains(it.UnitId))
                        continue;
                    float v = Vector2.Distance(it.transform.position.ToVector2(), center.ToVector2());
                    if (v > range)
                        continue;
                    switch (rule)
                    {
                        case TargetRule.Taunt:
                        {
                            if (index<=attr.taunt)
                            {
                                ret = it.UnitId;
                                return true;
                            }
                        }
                            break;
                        case TargetRule.None:
                        case TargetRule.Nearest:
                        {
                            if (v<distMin)
                            {
                                distMin = v;
                                ret = it.UnitId;
                            }
                            break;
                        }
                        case TargetRule.Farthest:
                        {
                            if (v>distMax)
                            {
                                distMax = v;
                                ret = it.UnitId;
                            }
                            break;
                        }
                        case TargetRule.AirFirst:
                        {
                            ret = it.UnitId;
                            if (Util.HasTag(it.unitTag, UnitTag.Air))
                                return true;
                            break;
                        }
                        case TargetRule.AirLast:
                        {
                            ret = it.UnitId;
                            if (!Util.HasTag(it.unitTag, UnitTag.Air))
                                return true;
                            break;
                        }
                    }
                    // The subtraction runs for every rule. It only affects Taunt, since the other
                    // rules never read index.
                    index -= attr.taunt;
                }

                return false;
            }

            if (team == UnitTeam.Enemy) 
                TargetFirstTaunt(enemies);
            if (team == UnitTeam.Friend)
                TargetFirstTaunt2(friends);
            return ret;
        }

        /// <summary>
        /// Keeps the count units that have lost the most health, either as raw missing health or,
        /// with isRate, as the missing share of max health. For example, with count 2 and losses
        /// 10, 30 and 20, the list fills with [10, 30]; then 20 beats the smallest kept loss of 10
        /// and replaces it, giving [20, 30]. The result is not sorted.
        /// </summary>
        public List<UnitId> FindLowHealthUnit(UnitTeam unitTeam, int count, bool isRate, UnitTag excludeTag)
        {
            var team = unitTeam == UnitTeam.Enemy ? enemies : friends;
            var targets = new List<Health>(); // 用于存储生命值最低的count个目标

            int GetLeastLossUnit() // 获取损失血量最小的index
            {
                // Because the comparison uses <=, a tie for the smallest loss resolves to the last
                // such entry.
                var min = double.MaxValue;
                var index = 0;
                for (var i = 0; i < targets.Count; i++)
                {
                    var tg = targets[i];
                    var tmp = isRate ? (tg.maxHealth - tg.health) / tg.maxHealth : (tg.maxHealth - tg.health);
                    if (!(tmp <= min))
                        continue;
                    min = tmp;
                    index = i;
                }

                return index;
            }

            int? leastLossIndex = null; // 缓存损失血量最小的index

            foreach (var unit in team)
            {
                if (Util.HasTag(unit.unitTag, excludeTag))
                    continue;
                if (!unit.TryGetComponent<Health>(out var h))
                    continue;
                if (targets.Count < count) // 如果未满count个，直接添加
                {
                    targets.Add(h);
                }
                else
                {
                    // The index of the smallest kept loss is cached. It is worked out again only
                    // after a replacement changes the set.
                    if (leastLossIndex == null)
                        leastLossIndex = GetLeastLossUnit();
                    var leastLoss = targets[leastLossIndex.Value];//找到损失血量最小的实例
                    var cur = isRate ? (h.maxHealth - h.health) / h.maxHealth : (h.maxHealth - h.health); //当前实例损失血量
                    var min = isRate ? (leastLoss.maxHealth - leastLoss.health) / leastLoss.maxHealth : (leastLoss.maxHealth - leastLoss.health);//最小损失血量
                    // A newcomer that only ties the smallest kept loss does not replace it, so the
                    // earlier unit stays.
                    if(cur<=min) continue;
                    targets[leastLossIndex.Value] = h;
                    leastLossIndex = null;
                }
            }

            return targets.Select((x => x.GetComponent<Unit>().UnitId)).ToList();
        }

        /// <summary>
        /// Collects every non-null unit tagged Hero7 on the named side; Enemy reads enemies and any
        /// other value reads friends.
        /// </summary>
        public List<Unit> FindHero7SummonCount(UnitTeam unitTeam)
        {
            List<Unit> units = unitTeam == UnitTeam.Enemy ? enemies : friends;
            List<Unit> targets = new List<Unit>(); // 用于存储英雄7的目标
            for (int i = 0; i < units.Count; i++)
            {
                // 判断英雄7
                if (units[i] != null && Util.HasTag(units[i].unitTag, UnitTag.Hero7))
                {
                    targets.Add(units[i]);
                }
            }

            return targets;
        }

        /// <summary>
        /// The side is inverted here: Friend reads enemies and anything else reads friends. That is
        /// the reverse of FindLowHealthUnit. Only heroes and towers with a Health count. They are
        /// sorted by GetHealthRation from lowest up and the first count are returned, so the
        /// default count of 0 yields an empty list.
        /// </summary>
        public List<Health> FindHealthRateLowerCount(UnitTeam unitTeam, int count = 0)
        {
            List<Unit> team = unitTeam == UnitTeam.Friend ? enemies : friends;
            var targetHealthList = new List<Health>(); // 用于存储英雄和塔的生命值

            foreach (var unit in team)
            {
                if (unit.TryGetComponent<Health>(out var h))
                {
                    if (Util.HasTag(unit.unitTag, UnitTag.Hero) || Util.HasTag(unit.unitTag, UnitTag.Tower))
                    {
                        targetHealthList.Add(h);
                    }
                }
            }
            
            return GetLowestHealthUnits(targetHealthList, count);

            List<Health> GetLowestHealthUnits(List<Health> targets, int i)
            {
                var sortedTargets = targets.OrderBy(target => target.GetHealthRation()).Take(i);
                return sortedTargets.ToList();
            }
        }

        /// <summary>
        /// Win is checked before lose. If both are met in the same frame, the win fires and clears
        /// both flags, so the lose test returns early.
        /// </summary>
        void Update()
        {
            CheckGameWin();
            CheckGameLose();
        }

        /// <summary>
        /// In PvP the player wins once no enemy tower without a ForceField is left. In Boss mode it
        /// is once no enemy boss is left. In every other mode it is once the enemy list is empty.
        /// The flags are cleared after dispatch so the result fires only once.
        /// </summary>
        void CheckGameWin()
        {
            if (!checkGameWin)
                return;
            BattleMode currentBattleMode = Spawner.Instance.BattleMode;
            
            if (Spawner.Instance.IsPvp)
            {
                foreach (var unit in enemies)
                {
                    if (unit.GetComponent<ForceField>() != null)
                        continue;
                    if (Util.HasTag(unit.unitTag, UnitTag.Tower))
                        return;
                }
            }
            else if (currentBattleMode == BattleMode.Boss)
            {
                foreach (var unit in enemies)
                {
                    if (Util.HasTag(unit.unitTag, UnitTag.Boss))
                        return;
                }
            }
            else
            {
                if (enemies.Count > 0)
                    return;
            }
            battleAgent.DispathGameOver(true);
            checkGameWin = false;
            checkGameLose = false;
        }

        /// <summary>
        /// The player loses once no friend tower is left, not counting units that carry a
        /// ForceField.
        /// </summary>
        void CheckGameLose()
        {
            if (!checkGameLose)
                return;
            
            foreach (var unit in friends)
            {
                if (unit.GetComponent<ForceField>() != null)
                    continue;
                if (Util.HasTag(unit.unitTag, UnitTag.Tower))
                    return;
            }

            battleAgent.DispathGameOver(false);
            checkGameLose = false;
            checkGameWin = false;
        }
        
        /// <summary>
        /// The order matters. The unit is marked dead and taken off the roster first, and its
        /// collider is turned off so physics queries stop finding it. Gold from a DropItem is paid
        /// out before the death animation or despawn. The die effect and sound play at its last
        /// position, and its behaviour is disabled last. With dispatchDead false, DispatchDead is
        /// skipped, but the rest still runs.
        /// </summary>
        public void RemoveEnemy(GameObject go, bool dispatchDead = true)
        {
            var unit = go.GetComponent<Unit>();
            unit.UnitId.IsDead = true;
            enemies.Remove(unit);
            if (unit.TryGetComponent<Collider>(out var collider))
            {
                collider.enabled = false;
            }
            
            if (unit.TryGetComponent<DropItem>(out var dropItem))
            {
                if (dropItem.gold>0)
                {
                    battleAgent.DispatchAddGold(dropItem.gold);
                }
            }
            var dead = go.GetComponent<Dead>();
            if (dead != null)
                dead.DoDead();
            else
                EzPool.TryDespawn(unit.gameObject);
            var attr = unit.GetComponent<Attr>();
            if (!string.IsNullOrEmpty(attr.die))
            {
                EzPool.TrySpawn(attr.die, go.transform.position);
            }

            if (!string.IsNullOrEmpty(attr.dieSound))
            {
                BattleAgent.Instance.TryPlaySound(attr.dieSound, go.transform.position);
            }

            if (dispatchDead)
            {
                unit.DispatchDead();
            }

            if (unit.TryGetComponent<UnitBehavior>(out var behavior))
            {
                behavior.enabled = false;
            }
        }

        /// <summary>
        /// Arms the per-frame win test and also sets checkDamage.
        /// </summary>
        public void StartCheckGameWin()
        {
            checkGameWin = true;
            checkDamage = true;
        }

        public void StartCheckGameLose()
        {
            checkGameLose = true;
            checkDamage = true;
        }

        /// <summary>
        /// Disarms both tests and checkDamage without dispatching any result.
        /// </summary>
        public void StopCheck()
        {
            checkGameLose = false;
            checkGameWin = false;
            checkDamage = false;
        }

        public List<int> GetDieTowersUid()
        {
            dieTowers.Sort();
            return dieTowers;
        }

        /// <summary>
        /// Shared id counter behind every UnitId handed out by the Add methods.
        /// </summary>
        private long uid;
        public UnitId bossUnit;
        public bool checkDamage;

        /// <summary>
        /// Finds a ground target within radius of host, preferring the unit with the most
        /// neighbours inside betweenDis. For example, if A has 2 neighbours and B has 3, B wins. An
        /// earlier unit keeps a tie. Because max starts at 0, a candidate needs at least one
        /// neighbour to count. When none has one, the nearest candidate is returned instead, and
        /// null comes back when there are no candidates.
        /// </summary>
        public Unit MostSerriedEnemy(Unit host, float radius, float betweenDis)
        {
            var temp = enemies;
            Unit sRet = null;
            Unit fRet = null;
            float distMin = float.MaxValue;
            // By default the host searches enemies. In PvP, an enemy host or a satellite whose
            // first weapon targets friends searches friends instead.
            if (Spawner.Instance.IsPvp && host.unitTeam == UnitTeam.Enemy)
            {
                temp = friends;
            }
            if (Spawner.Instance.IsPvp && host.unitTeam == UnitTeam.Satellite &&
                host.weapons[0].targetTeam == UnitTeam.Friend)
            {
                temp = friends;
            }

            if (temp == null || temp.Count == 0)
            {
                return null;
            }
            int max = 0;
            Vector2 p = host.transform.position.ToVector2();
            foreach (var target in temp)
            {
                if (target == null)
                    continue; 
                if (target.UnitId.IsDead)
                    continue;
                if (Util.HasTag(target.unitTag, UnitTag.Air))
                    continue;
                Vector2 t = target.transform.position.ToVector2();
                float dis = Vector2.Distance(p, t);
                if (dis > radius)
                    continue;
                if (dis < distMin)
                {
                    distMin = dis;
                    fRet = target;
                }
                int inner = 0;
                // Neighbours are counted from every non-null unit on the list, with no test for
                // dead or air units.
                foreach (var otherTarget in temp)
                {
                    if (otherTarget == null)
                        continue; 
                    if (otherTarget == target)
                        continue;
                    Vector2 otherT = otherTarget.transform.position.ToVector2();
                    if (Vector2.Distance(t, otherT) > betweenDis)
                        continue;
                    inner++;
                }
                if (inner > max)
                {
                    max = inner;
                    sRet = target;
                }
            }

            return sRet??fRet;
        }

    }
}
