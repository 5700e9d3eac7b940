/*
 * Acts as the battle's central hub: Awake publishes it as Instance, and it holds per-team
 * BattleInfo, damage and health tallies, and events that the Dispatch methods raise only when
 * someone is subscribed. DamageTarget runs one hit through a fixed order: shield tags and
 * invincibility first, then crit, air bonus, vulnerability, defenses, shields, Hero7 sharing and
 * penetration. After that come the health change with rebirth or removal, boss mirroring, floating
 * numbers, life steal, rebound, damage-over-time buffs and stat counting. CountDamages and
 * CountDamage add absolute damage into friendDamages or enemyDamages keyed by unit id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using table;
using UnityEngine;
using UnityEngine.UI;
using Math = System.Math;

namespace Battle
{
    public class BattleAgent : MonoBehaviour
    {
        /// <summary>
        /// Gates TryPlaySound.
        /// </summary>
        public bool isInBattleUI = true;
        /// <summary>
        /// Global multiplier applied to every DamageTarget hit before any check.
        /// </summary>
        public float atkFix = 1f;
        public bool showDamage = true;
        private UnitMgr unitMgr;
        private BattleAgent battleAgent;
        public static BattleAgent Instance;

        /// <summary>
        /// Only Enemy and Friend keys exist, which is why DamageTarget maps Satellite attackers to
        /// Friend before its lookup.
        /// </summary>
        public Dictionary<UnitTeam, BattleInfo> battleInfos = new Dictionary<UnitTeam, BattleInfo>
        {
            { UnitTeam.Enemy, new BattleInfo() },
            { UnitTeam.Friend, new BattleInfo() }
        };

        /// <summary>
        /// Running damage totals keyed by the id that CountDamages derives from Attr.id.
        /// </summary>
        public Dictionary<int, float> friendDamages = new Dictionary<int, float>();
        public Dictionary<int, float> enemyDamages = new Dictionary<int, float>();
        /// <summary>
        /// Smallest maxHealth seen per enemy Attr.id, filled as enemies take damage.
        /// </summary>
        public Dictionary<int, float> enemyHp = new Dictionary<int, float>();
        /// <summary>
        /// Starting health of each summon, keyed by the summon's instance ID.
        /// </summary>
        public Dictionary<int, float> summonHealths = new Dictionary<int, float>();

        /// <summary>
        /// Read by BaseBehavior.Pause; while true, behaviours return early from Update.
        /// </summary>
        public bool PauseBehaviour;

        public event Action<float> AddGoldEvent;

        public event Action<bool> GameOverEvent;

        public event Action DespawnAllUnitsEvent;

        public event Action<UnitTeam, float> ShieldChangeEvent;

        public event Action<UnitTeam, int, int, int> TowerHpChangeEvent;

        public event Action<UnitTeam, int, int, int> HeroHpChangeEvent;

        public event Action ChallengeStartEvent;

        public event Action<Transform> EnemyEnterRangeEvent;

        public event Action IdleAimEvent;

        public event Action AimEvent;

        public event Action<bool> ApplicationPauseEvent;

        public event Action<int> SpawnEnemyEvent;

        public event Action<UnitTeam, int> SkillCdResetEvent;

        public event Action<UnitTeam, int> ReviveDeadTowerEvent;

        public event Action TowerDeadEvent;

        private void Awake()
        {
            // The most recently awakened instance becomes Instance.
            Instance = this;
        }

        private void Start()
        {
            unitMgr = GetComponent<UnitMgr>();
            battleAgent = GetComponent<BattleAgent>();
        }

        public void SetBattleInfo(BattleInfo friendBattleInfo, BattleInfo enemyBattleInfo)
        {
            // Replaces the whole dictionary; the friend entry is stored as given, while a null
            // enemy entry becomes a new default BattleInfo.
            battleInfos = new Dictionary<UnitTeam, BattleInfo>();
            battleInfos[UnitTeam.Friend] = friendBattleInfo;
            battleInfos[UnitTeam.Enemy] = enemyBattleInfo != null ? enemyBattleInfo : new BattleInfo();
        }

        /// <summary>
        /// Records a summon's starting health under its instance ID; a reused pool object
        /// overwrites its old entry.
        /// </summary>
        public void AddBattleInfo(int sn, float health)
        {
            summonHealths[sn] = health;
        }

        public void DispatchChallengeStart()
        {
            ChallengeStartEvent?.Invoke();
        }

        public void DispatchAddGold(float gold)
        {
            AddGoldEvent?.Invoke(gold);
        }

        public void DispathGameOver(bool win)
        {
            GameOverEvent?.Invoke(win);
        }

        public void DispatchDespawnAllUnits()
        {
            DespawnAllUnitsEvent?.Invoke();
        }

        public void DispatchShieldChange(UnitTeam team, float v)
        {
            ShieldChangeEvent?.Invoke(team, v);
        }

        public void DispatchTowerHpChangeEvent(UnitTeam team, int pos, int health, int maxHealth)
        {
            TowerHpChangeEvent?.Invoke(team, pos, health, maxHealth);
        }

        public void DispatchHeroHpChangeEvent(UnitTeam team, int id, int health, int maxHealth)
        {
            HeroHpChangeEvent?.Invoke(team, id, health, maxHealth);
        }

        public void DispatchIdleAimEvent()
        {
            IdleAimEvent?.Invoke();
        }

        public void DispatchAimEvent()
        {
            AimEvent?.Invoke();
        }

        public void DispatchEnemyEnterRange(Transform tr)
        {
            EnemyEnterRangeEvent?.Invoke(tr);
        }

        public void DispatchEnemySpawn(int enemeyID)
        {
            SpawnEnemyEvent?.Invoke(enemeyID);
        }

        public void DispatchSkillCdReset(UnitTeam team, int count)
        {
            SkillCdResetEvent?.Invoke(team, count);
        }
        
        public void DispatchReviveDeadTower(UnitTeam team, int count)
        {
            ReviveDeadTowerEvent?.Invoke(team, count);
        }
        
        public void DispatchTowerDead()
        {
            TowerDeadEvent?.Invoke();
        }
        
        public void ShowNum(float num, Vector3 position, bool heal = false, bool isCrit = false)
        {
            // Numbers appear only outside edit mode and when showDamage is on.
            if (Spawner.Instance.IsNotEditMode() && showDamage)
            {
                // Heals use the "healthnum" prefab and damage uses "bloodnum"; only x gets jitter
                // of up to 0.3 either way, since Range(0, 0) returns 0.
                EzPool.TrySpawnUI(heal ? "healthnum" : "bloodnum", position + new Vector3(
                        UnityEngine.Random.Range(-0.3f, 0.3f),
                        UnityEngine.Random.Range(0, 0),
                        UnityEngine.Random.Range(0, 0)), uiPool,
                    (go) =>
                    {
                        if (go != null)
                        {
                            // Shows the floor of the absolute value, e.g. -12.7 shows as 12; crits
                            // are drawn at double scale.
                            go.GetComponentInChildren<Text>()
                                .text = Math.Floor(Mathf.Abs(num)).ToString();
                            go.transform.localScale = isCrit ? Vector3.one * 2 : Vector3.one;
                        }
                    });
            }
        }

        public RectTransform uiPool;

        public void DamageTarget(UnitId attacker, UnitId target, float damage, bool showCritNum = false)
        {
            damage *= atkFix;

            // With checkDamage off, friend targets ignore all damage.
            if (!unitMgr.checkDamage)
            {
                if (target.unit.unitTeam == UnitTeam.Friend)
                {
                    return;
                }
            }

            if (target == null || target.IsDead)
            {
                return;
            }

            // Hero8Shield targets hand the whole hit, scaled only by atkFix, to each
            // Hero8ShieldWeapon they carry and lose no health here.
            if (Util.HasTag(target.unit.unitTag, UnitTag.Hero8Shield))
            {
                foreach (Weapon weapon in target.unit.weapons)
                {
                    if (weapon is Hero8ShieldWeapon hero8ShieldWeapon)
                    {
                        hero8ShieldWeapon.OnDamage(attacker, damage);
                    }
                }

                return;
            }

            // Hero10ParcloseShield targets show a 0, and every Hero10Parclose weapon on each
            // living Hero of their team receives the full hit; the shield unit itself takes
            // nothing. Enemy targets use the enemies list and all other teams use friends.
            if (Util.HasTag(target.unit.unitTag, UnitTag.Hero10ParcloseShield))
            {
                ShowNum(0, target.unit.transform.position, false, false);
                var list = target.unit.unitTeam == UnitTeam.Enemy
                    ? UnitMgr.Instance.enemies
                    : UnitMgr.Instance.friends;
                for (var i = 0; i < list.Count; i++)
                {
                    var unit = list[i];
                    if (unit == null || unit.UnitId.IsDead)
                    {
                        continue;
                    }

                    if (Util.HasTag(unit.unitTag, UnitTag.Hero))
                    {
                        foreach (Weapon weapon in unit.weapons)
                        {
                            if (weapon is Hero10Parclose hero10ParcloseWeapon)
                            {
                                hero10ParcloseWeapon.OnDamage(attacker, damage);
                            }
                        }
                    }
                }

                return;
            }

            // The Invincible tag, which rebirth also sets, blocks the hit silently, while an
            // invincible buff shows a 0.
            if (Util.HasTag(target.unit.unitTag, UnitTag.Invincible))
            {
                return;
            }

            // buffMgr stays in scope for the poison and burning buffs below and is null when the
            // target has none.
            if (target.unit.TryGetComponent(out BuffMgr buffMgr))
            {
                if (buffMgr.invincible > 0)
                {
                    ShowNum(0, target.unit.transform.position, false, false);
                    return;
                }
            }

            var critTriggered = false;
            var attackerAttr = attacker != null ? attacker.unit.GetComponent<Attr>() : null;
            // Range(0, 100) returns 0 to 99, so critRate 0.25 passes on rolls 0 to 25; the
            // multiplier is critDamage plus the config Crit, e.g. 1.5 + 0.5 doubles the hit.
            if (attackerAttr != null && attackerAttr.critRate > 0 &&
                UnityEngine.Random.Range(0, 100) <= attackerAttr.critRate * 100)
            {
                damage *= attackerAttr.critDamage + table.Config.Instance.GetCommon().Crit;
                critTriggered = true;
            }

            // Air targets take extra damage from the attacker's airDamage plus its team's
            // BattleInfo airDamage, e.g. 0.2 + 0.1 gives 1.3 times; the bonus applies only when
            // the sum is positive.
            if (attackerAttr != null && Util.HasTag(target.unit.unitTag, UnitTag.Air))
            {
                var team = attacker.unit.unitTeam;
                if (team == UnitTeam.Satellite)
                {
                    team = UnitTeam.Friend;
                }

                var v = attackerAttr.airDamage +
                        battleInfos[team].airDamage;
                if (v > 0)
                {
                    damage *= 1 + v;
                }
            }

            var targetAttr = target.unit.GetComponent<Attr>();
            // e.g. vulnerable 0.2 turns a 100 hit into 120.
            damage *= 1 + targetAttr.vulnerable;
            if (targetAttr.gemDefense > 0 || targetAttr.defense > 0 || targetAttr.commanderDefense > 0 ||
                targetAttr.rockFirmDefense > 0 || targetAttr.ikkitousenDefense > 0 ||
                targetAttr.embattleDefense > 0)
            {
                // Defenses cut multiplicatively, e.g. defense 0.2 and gemDefense 0.1 leave 0.8 *
                // 0.9 = 0.72 of the hit; attackers with penetrate above 0 skip this step and get
                // the blended formula further down.
                if (attackerAttr == null || attackerAttr.penetrate <= 0)
                {
                    damage = damage * (1 - targetAttr.gemDefense) * (1 - targetAttr.defense) *
                             (1 - targetAttr.commanderDefense) *
                             (1 - targetAttr.rockFirmDefense) *
                             (1 - targetAttr.ikkitousenDefense) *
                             (1 - targetAttr.embattleDefense);
                    targetAttr.RequireComponent<UnitView>().ShowDefense();
                }
            }

            var targetShield = target.unit.GetComponent<Shield>();
            var forceField = target.unit.GetComponent<ForceField>();
            var wallShield = target.unit.GetComponent<WallShield>();
            // Shields act only on hits that have an attacker; shieldDamage boosts the hit whenever
            // a shield has value or a ForceField exists.
            if (attackerAttr != null)
            {
                if (targetShield != null && targetShield.value > 0 || wallShield != null && wallShield.value > 0 ||
                    forceField != null)
                {
                    if (attackerAttr.shieldDamage > 0)
                    {
                        damage *= 1 + attackerAttr.shieldDamage;
                    }

                    if (wallShield != null && wallShield.value > 0)
                    {
                        // The wall shield absorbs first and the regular Shield takes what is left;
                        // e.g. a wall shield of 30 against a 50 hit is set to -20 by SetShield and
                        // passes 20 on.
                        var shieldValue = wallShield.value;
                        wallShield.SetShield(wallShield.value - damage);
                        damage = Mathf.Max(0, damage - shieldValue);
                    }

                    if (targetShield != null && targetShield.value > 0)
                    {
                        var shieldValue = targetShield.value;
                        targetShield.SetShield(targetShield.value - damage);
                        damage = Mathf.Max(0, damage - shieldValue);
                    }

                    if (forceField != null && forceField.forceFieldRate > 0)
                    {
                        // e.g. a forceFieldRate of 0.25 leaves three quarters of the hit.
                        damage *= 1 - forceField.forceFieldRate;
                    }
                }
            }

            if (Util.HasTag(target.unit.unitTag, UnitTag.Hero7))
            {
                var units = unitMgr.FindHero7SummonCount(target.unit.unitTeam);
                // count is the list size minus one, matching the loop below that skips the target
                // itself.
                var count = units.Count - 1;
                if (count >= 1 && targetAttr.specArtifact)
                {
                    // With specArtifact and at least one other unit, the hit is split evenly, e.g.
                    // 90 over the target and 2 others is 30 each, then cut by artifactDefenseHave.
                    // Each other unit takes that share straight through ChangeHealth, and the
                    // target takes it further down.
                    damage /= (count + 1);
                    damage *= 1 - targetAttr.artifactDefenseHave;

                    for (var i = 0; i < units.Count; i++)
                    {
                        if (units[i].UnitId != target.unit.UnitId)
                        {
                            var a = units[i].GetComponent<Health>();
                            a.ChangeHealth(-damage, out var val2);
                        }
                    }
                }
                else
                {
                    // Otherwise only artifactDefenseNo reduces the hit.
                    damage *= 1 - targetAttr.artifactDefenseNo;
                }
            }

            if (attackerAttr != null)
            {
                if (attackerAttr.penetrate > 0)
                {
                    // Penetrate blends two parts: that fraction ignores defenses and the rest is
                    // reduced by them, e.g. 100 with penetrate 0.3 and a defense product of 0.5
                    // gives 30 + 35 = 65.
                    damage = damage * attackerAttr.penetrate + damage * (1 - attackerAttr.penetrate) *
                        (1 - targetAttr.gemDefense) * (1 - targetAttr.defense) * (1 - targetAttr.commanderDefense) *
                        (1 - targetAttr.rockFirmDefense) * (1 - targetAttr.ikkitousenDefense) *
                        (1 - targetAttr.embattleDefense);
                }
            }

            var health = target.unit.GetComponent<Health>();
            if (target.unit.unitTeam == UnitTeam.Enemy)
            {
                var id = targetAttr.id;
                if (enemyHp.TryGetValue(id, out var value))
                {
                    // Keeps the smaller of the stored value and this enemy's current maxHealth.
                    enemyHp[id] = Mathf.Min(value, (float)health.maxHealth);
                }
                else
                {
                    enemyHp[id] = (float)health.maxHealth;
                }
            }

            var healthChange = 0f;
            // When ChangeHealth returns true, the target is either revived or removed from
            // UnitMgr; healthChange holds the signed change used by the boss, life steal and
            // rebound steps.
            if (health.ChangeHealth(-damage, out healthChange))
            {
                if (target.unit.TryGetComponent(out Rebirth rebirth) && rebirth.rebirthRate > 0 &&
                    rebirth.healthRate > 0)
                {
                    // e.g. rebirthRate 0.3 revives on 30 of the 100 possible rolls, restoring
                    // maxHealth * healthRate.
                    if (UnityEngine.Random.Range(0, 100) < rebirth.rebirthRate * 100)
                    {
                        health.health = health.maxHealth * rebirth.healthRate;
                        if (rebirth.onlyOnce)
                        {
                            // Zeroing the rate makes the check above fail on any later death.
                            rebirth.rebirthRate = 0;
                        }

                        // While waiting to revive, the unit is tagged invincible and invisible,
                        // deactivated, and its behaviour is disabled.
                        Util.SetTag(ref target.unit.unitTag, UnitTag.Invincible);
                        Util.SetTag(ref target.unit.unitTag, UnitTag.Invisible);
                        target.unit.gameObject.SetActive(false);
                        UnitBehavior behavior = null;
                        if (target.unit.TryGetComponent(out UnitBehavior unitBehavior))
                        {
                            unitBehavior.enabled = false;
                            behavior = unitBehavior;
                        }

                        if (!string.IsNullOrEmpty(targetAttr.die))
                        {
                            EzPool.TrySpawn(targetAttr.die, target.unit.transform.position);
                        }

                        // After the delay of 3 given to Util.RunCoroutine, the unit is restored
                        // unless it died meanwhile; heroes and towers with an id below 100 get the
                        // "reborn2" effect, others "reborn1".
                        Util.RunCoroutine(this, 3, () =>
                        {
                            if (target.unit.UnitId.IsDead)
                            {
                                return;
                            }

                            Util.UnsetTag(ref target.unit.unitTag, UnitTag.Invincible);
                            Util.UnsetTag(ref target.unit.unitTag, UnitTag.Invisible);
                            target.unit.gameObject.SetActive(true);
                            if (behavior != null)
                            {
                                behavior.enabled = true;
                            }

                            var a = targetAttr;
                            var spawnEffect = "reborn1";
                            if (Util.HasTag(target.unit.unitTag, UnitTag.Hero) ||
                                (Util.HasTag(target.unit.unitTag, UnitTag.Tower) && a.id < 100))
                            {
                                spawnEffect = "reborn2";
                            }

                            EzPool.TrySpawn(spawnEffect, target.unit.transform.position);
                        });
                    }
                    else
                    {
                        if (target.unit.unitTeam == UnitTeam.Enemy)
                        {
                            unitMgr.RemoveEnemy(target.unit.gameObject, true);
                        }
                        else
                        {
                            unitMgr.RemoveFriend(target.unit.gameObject, true);
                        }
                    }
                }
                else
                {
                    if (target.unit.unitTeam == UnitTeam.Enemy)
                    {
                        unitMgr.RemoveEnemy(target.unit.gameObject, true);
                    }
                    else
                    {
                        unitMgr.RemoveFriend(target.unit.gameObject, true);
                    }
                }
            }

            // In boss battles, the health change of any other enemy is applied to a living boss
            // too, e.g. an enemy losing 40 also takes 40 from the boss.
            if (target.unit.unitTeam == UnitTeam.Enemy && Spawner.Instance.BattleMode == BattleMode.Boss)
            {
                var bossUnit = unitMgr.bossUnit;
                if (bossUnit != null && !bossUnit.IsDead && target.unit != bossUnit.unit)
                {
                    var bossHealth = bossUnit.unit.GetComponent<Health>();
                    var changeHealth2 = healthChange;
                    bossHealth.ChangeHealth(changeHealth2, out var bossHealthChange);
                }
            }

            // The shown number is the damage left after every modifier, drawn large on a crit or
            // when showCritNum is set.
            ShowNum(damage, target.unit.transform.position, false, critTriggered || showCritNum);
            // Unity object truthiness: true when the target has a ForceField, which reports the
            // negative damage as its team's shield change.
            if (forceField)
            {
                battleAgent.DispatchShieldChange(target.unit.unitTeam, -damage);
            }

            if (attacker != null && attackerAttr.xiXue > 0)
            {
                if (!attacker.IsDead && healthChange < 0)
                {
                    if (attacker.unit.TryGetComponent(out Health attackerHealth))
                    {
                        // Life steal uses the health actually lost, e.g. 40 lost with xiXue 0.25
                        // heals the attacker by 10.
                        var xiXue = -healthChange * attackerAttr.xiXue;
                        attackerHealth.ChangeHealth(xiXue, out var newChange);
                        attackerAttr.RequireComponent<UnitView>().ShowXiXue();
                        ShowNum(xiXue, attacker.unit.transform.position, true, false);
                    }
                }
            }

            if (attacker != null && targetAttr.rebounce > 0)
            {
                if (!attacker.IsDead && healthChange < 0)
                {
                    if (attacker.unit.TryGetComponent(out Health attackerHealth))
                    {
                        // healthChange is negative, so backDamage is too and ChangeHealth lowers
                        // the attacker's health; e.g. -50 with rebounce 0.5 gives -5 before the
                        // attacker's own defenses.
                        var backDamage = healthChange * targetAttr.rebounce * 0.2f;
                        if (attackerAttr.gemDefense > 0 || attackerAttr.defense > 0 ||
                            attackerAttr.commanderDefense > 0 || attackerAttr.rockFirmDefense > 0 ||
                            attackerAttr.ikkitousenDefense > 0 || attackerAttr.embattleDefense > 0)
                        {
                            backDamage = backDamage * (1 - attackerAttr.gemDefense) * (1 - attackerAttr.defense) *
                                         (1 - attackerAttr.commanderDefense) *
                                         (1 - attackerAttr.rockFirmDefense) * (1 - attackerAttr.ikkitousenDefense) *
                                         (1 - attackerAttr.embattleDefense);
                        }

                        attackerHealth.ChangeHealth(backDamage, out var newChange);
                        targetAttr.RequireComponent<UnitView>().ShowRebound();
                        ShowNum(backDamage, attacker.unit.transform.position, false, false);
                        // The rebound counts toward the target's damage total.
                        CountDamages(target, backDamage);
                    }
                }
            }

            if (attackerAttr != null && attackerAttr.poisonRate > 0 && !target.IsDead &&
                buffMgr != null)
            {
                // Poison ticks every 1 for a duration of 2, worth attacker damage * poisonRate,
                // stacking up to 10; burning below lasts 5 and sets no stack limit.
                buffMgr.AddBuff(new BuffArgs
                {
                    type = BuffType.Poison,
                    value = attackerAttr.damage * attackerAttr.poisonRate,
                    duration = 2,
                    updateInterval = 1,
                    maxStack = 10
                }, attacker);
                targetAttr.RequireComponent<UnitView>().ShowPoison();
            }

            if (attackerAttr != null && attackerAttr.burningRate > 0 && !target.IsDead &&
                buffMgr != null)
            {
                buffMgr.AddBuff(new BuffArgs
                {
                    type = BuffType.Burning,
                    value = attackerAttr.damage * attackerAttr.burningRate,
                    duration = 5,
                    updateInterval = 1
                }, attacker);
                targetAttr.RequireComponent<UnitView>().ShowBurning();
            }

            if (attacker != null)
            {
                // Stats record the damage after modifiers, not the health actually lost.
                CountDamages(attacker, damage);
            }
        }

        public void CountDamages(UnitId attacker, float damage)
        {
            // Idle mode keeps no statistics.
            if (Spawner.Instance.BattleMode == BattleMode.Idle)
            {
                return;
            }

            var attr = attacker.unit.GetComponent<Attr>();
            damage = Math.Abs(damage);
            Dictionary<int, float> dic;
            // Satellites count toward friend totals here.
            if (attacker.unit.unitTeam == UnitTeam.Friend || attacker.unit.unitTeam == UnitTeam.Satellite)
            {
                dic = friendDamages;
            }
            else
            {
                dic = enemyDamages;
            }

            var v = damage;
            var id = attr.id;
            if (attr.unitType == UnitType.TowerMain)
            {
                // e.g. a main tower with id 3 is stored under 300, and a satellite with id 5 under
                // 2005.
                id *= 100;
            }

            if (attr.unitType == UnitType.Satellite)
            {
                id += 2000;
            }

            // If the id is new, v stays equal to damage; otherwise the earlier total is added.
            if (dic.TryGetValue(id, out var total))
            {
                v += total;
            }

            dic[id] = v;
        }

        public void CountDamage(UnitTeam team, int id, float damage)
        {
            damage = Math.Abs(damage);
            
            Dictionary<int, float> dic;
            // Unlike CountDamages, every team other than Friend, Satellite included, lands in
            // enemyDamages.
            if (team == UnitTeam.Friend)
            {
                dic = friendDamages;
            }
            else
            {
                dic = enemyDamages;
            }

            var v = 0f;
            if (dic.TryGetValue(id, out v))
            {
                v += damage;
            }
            else
            {
                v = damage;
            }

            dic[id] = v;
        }

        public void TryPlaySound(string sound, Vector3 position)
        {
            if (!isInBattleUI)
            {
                return;
            }

            // Trimming first means names made only of whitespace are skipped as well.
            sound = sound.Trim();
            if (string.IsNullOrEmpty(sound))
            {
                return;
            }

            EzPool.TryPlaySound(sound, position);
        }


        private void OnApplicationPause(bool pauseStatus)
        {
            // Forwards Unity's application pause callback to subscribers.
            ApplicationPauseEvent?.Invoke(pauseStatus);
        }
    }
}
