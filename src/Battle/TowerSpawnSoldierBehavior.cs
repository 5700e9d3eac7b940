/*
 * Spawns and revives soldiers for a barrack-type tower. On the first active Update after enabling,
 * UpdateTowerSpawnSoldier spawns barrack.summonCount soldiers at once; after that, each frame
 * calls ReliveSoldider, which respawns one soldier per cooldown for a position popped from the
 * barrack's dead list. SpawnSoldider builds each unit from a pooled model, scaling its stats from
 * table values, tower level, star stage and barrack bonuses before handing it to the barrack.
 * lastReliveTime is shared by the first spawn, the challenge-start event and each revival.
 */
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 支援类型塔行为
    /// </summary>
    public class TowerSpawnSoldierBehavior : BaseBehavior
    {
        /// <summary>
        /// 出兵类型，参考Soldier.txt
        /// </summary>
        public int soldier = 1;

        /// <summary>
        /// 出生过的次数
        /// </summary>
        private int spawnedCount;

        /// <summary>
        /// Whether the initial batch has been spawned since the behavior was last enabled; Awake
        /// and OnEnable clear it, so a re-enabled tower spawns a full batch again.
        /// </summary>
        private bool spawned;
        /// <summary>
        /// 士兵配置
        /// </summary>
        private table.SoldierDefine soldierDef;
        /// <summary>
        /// 兵营组件
        /// </summary>
        private Barrack barrack;
        /// <summary>
        /// 上一次复活时间
        /// </summary>
        private float lastReliveTime;

        /// <summary>
        /// 初始化兵营与士兵配置
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            barrack = GetComponent<Barrack>();
            soldierDef = table.Config.Instance.GetSoldierById(soldier);
            // The revive cooldown restarts when a challenge starts, so no revival happens within
            // summonRebirthSpeed seconds of that moment.
            BattleAgent.Instance.ChallengeStartEvent += () =>
            {
                lastReliveTime = Time.time;
            };
            spawned = false;
        }

        /// <summary>
        /// 当行为启用的时候触发
        /// </summary>
        private void OnEnable()
        {
            spawned = false;
        }

        private void Update()
        {
            if (Pause())
            {
                return;
            }

            if (UpdateBlackHoleTraction())
            {
                return;
            }

            if (UpdateStun())
            {
                return;
            }

            // 塔生成士兵
            UpdateTowerSpawnSoldier();
        }

        /// <summary>
        /// 生成士兵
        /// </summary>
        private Unit SpawnSoldider()
        {
            Vector3 pos = transform.position;

            string modelName = soldierDef.Model;
            // Commander towers swap to the special model only when the table supplies one;
            // otherwise the normal model is kept.
            if (attr.specCommander && !string.IsNullOrEmpty(soldierDef.SpecCommanderModel))
            {
                modelName = soldierDef.SpecCommanderModel;
            }
            GameObject ob = EzPool.Spawn(modelName, new Vector3(pos.x, 0, pos.z));
            ob.transform.localScale = Vector3.one * soldierDef.ModelSize;

            // 启用单位行为组件

            if (ob.TryGetComponent<UnitBehavior>(out UnitBehavior unitBehavior))
            {
                unitBehavior.enabled = true;
            }



            Unit u = ob.GetComponent<Unit>();
            // Pooled objects keep state from earlier use, so every ResetMono, including ones on
            // inactive children, is reset before stats are applied.
            foreach (ResetMono mono in u.GetComponentsInChildren<ResetMono>(true))
            {
                mono.Reset();
            }            

            float addRate;
            Health health = ob.GetComponent<Health>();
            {
                // 通过基础血量与星级加成比率计算当前数值
                float hp = Barrack.GetValue(soldierDef.Id, attr.towerLevel, "HP") + barrack.summonHp;
                // SoldierStarLevelAdditionPer is indexed by towerStage - 1, so stage 1 reads the
                // first entry and towerStage must be at least 1.
                addRate = table.Config.Instance.GetCommon().SoldierStarLevelAdditionPer[attr.towerStage - 1];
                // Example: hp 100, addRate 0.2 and healthAddition 0.1 give 100 × 1.2 × 1.1 = 132
                // for both current and max health.
                health.health = health.maxHealth = hp * (1 + addRate) * (1 + barrack.healthAddition);
            }

            float damageByLevel = 1;
            // For every soldier id except 7, the level ATK value feeds the unit's Attr damage. For
            // id 7, damageByLevel stays 1 and the level values go into the first three weapons'
            // own damage instead, each scaled by the star and barrack multipliers.
            if (soldier != 7)
            {
                damageByLevel = Barrack.GetValue(soldierDef.Id, attr.towerLevel, "ATK") + barrack.summonDamage;
            }
            else
            {
                u.weapons[0].weaponAttr.damage = Barrack.GetValue("Soldier_ATK_7_119", attr.towerLevel) + barrack.summonDamage;
                u.weapons[1].weaponAttr.damage = Barrack.GetValue("Soldier_ATK_7_120", attr.towerLevel) + barrack.summonDamage1;
                u.weapons[2].weaponAttr.damage = Barrack.GetValue("Soldier_ATK_7_121", attr.towerLevel) + barrack.summonDamage2;

                foreach (var weapon in u.weapons)
                {
                    weapon.weaponAttr.damage *= (1+addRate) * (1 + barrack.damageAddition);
                }
            }

            Attr soldierAttr = ob.RequireComponent<Attr>();
            soldierAttr.taunt = soldierDef.TauntWeight;
            // With damageByLevel 50, addRate 0.2 and damageAddition 0.5, damage is 50 × 1.2 × 1.5
            // = 90; for id 7 the same product with a base of 1 is stored.
            soldierAttr.damage = damageByLevel * (1 + addRate) * (1 + barrack.damageAddition);
            soldierAttr.die = soldierDef.Die;
            soldierAttr.id = GetComponent<Attr>().id;
            soldierAttr.specCommander = this.attr.specCommander;
            var air = ob.GetComponent<AircraftBehavior>();
            //出生时，设置一次扫描间隔增幅
            if (air != null)
            {
                foreach (var weapon in u.weapons)
                {
                    // Aircraft soldiers get shorter reload times: reloadTime 2 with reloadTimeRate
                    // 0.25 becomes 1.5.
                    weapon.weaponAttr.reloadTime *= (1 - barrack.reloadTimeRate);
                }
            }           

            //指挥官复活
            if (this.attr.specCommander)
            {
                foreach (Weapon weapon in u.weapons)
                {
                    if (weapon is Weapon114)
                    {
                        (weapon as Weapon114).critRate = barrack.specCommanderValue;
                    }
                    else if (weapon is Weapon116)
                    {
                        weapon.weaponAttr.damageRate = barrack.specCommanderValue;
                    }
                    else if (weapon is Weapon134)
                    {
                        weapon.weaponAttr.reloadTime = barrack.specCommanderValue;
                    }
                }

                if (ob.TryGetComponent<AircraftBehavior>(out AircraftBehavior aircraftBehavior))
                {
                    aircraftBehavior.moveSpeed = aircraftBehavior.initMoveSpeed * (1 + barrack.specCommanderValue);
                    // 战机类士兵扫描间隔增幅
                    foreach (Weapon weapon in u.weapons)
                    {
                         weapon.weaponAttr.reloadTime *= (1 - barrack.specCommanderValue);
                    }
                }
                if (barrack.summonRebirthRate > 0)
                {
                    // Commander soldiers with a positive summonRebirthRate get a Rebirth component
                    // that revives them at health rate 1 and is not limited to one use.
                    Rebirth rebirth = ob.RequireComponent<Rebirth>();
                    rebirth.rebirthRate = barrack.summonRebirthRate;
                    rebirth.healthRate = 1;
                    rebirth.onlyOnce = false;
                }
            }



            bool isBossMode = Spawner.Instance.BattleMode == BattleMode.Boss || Spawner.Instance.IsPvp;


            if(Spawner.Instance.IsPvp)
            {
                table.TowerInDefine def= table.Config.Instance.GetTowerInById(soldierAttr.id);
                // In PVP, damage is further multiplied by PvpAtkFix from the tower entry whose id
                // was copied from this tower's Attr.
                soldierAttr.damage *= def.PvpAtkFix;
            }

            // 侦察感知范围
            DefendAttr defend = ob.GetComponent<DefendAttr>();
            if (defend != null)
            {
                // In boss mode and in PVP, both alert ranges become 100, and the loop below sets
                // every non-melee weapon's range to 1000.
                if (isBossMode)
                {
                    defend.alertRange1 = 100f;
                    defend.alertRange2 = 100f;
                }
            }

            // Boss模式下扩大武器射程
            for (int i = 0; i < u.weapons.Length; i++)
            {
                var weapon = u.weapons[i];
                if (weapon.weaponAttr != null)
                {
                    // 非近战武器射程覆盖全图
                    if (isBossMode && !(weapon is MeleeWeapon))
                    {
                        weapon.weaponAttr.range = 1000f;
                    }                   
                }
            }

            //PVP 部分士兵禁飞
            bool isNoFly = false;
            // Soldier ids listed in PVPNoFlySummon have every weapon's targetRule forced: Surface
            // in PVP and Air otherwise.
            foreach(var arg in table.Config.Instance.GetCommon().PVPNoFlySummon)
            {
                if(arg == soldier)
                {
                    isNoFly = true;
                    break;
				}
			}

            if (isNoFly)
            {
                TargetRule rule= Spawner.Instance.IsPvp ? TargetRule.Surface : TargetRule.Air;
                for (int i = 0; i < u.weapons.Length; i++)
                {
                    u.weapons[i].targetRule = rule;
                }
			}


           
            // Extra ammo from the barrack is added only to the first weapon's maxAmmo, before
            // ResetAmmo is called on it.
            WeaponAttr weaponAttr = u.weapons[0].weaponAttr;
            weaponAttr.maxAmmo += barrack.summonAmmo;
            weaponAttr.ResetAmmo();

            Util.SetTag(ref u.unitTag, UnitTag.Soldier); 

            // The soldier joins the tower's side: a friendly tower registers it as a friend that
            // targets enemies, and any other team registers it as an enemy that targets friends.
            if (GetComponent<Unit>().unitTeam == UnitTeam.Friend)
            {
                UnitMgr.Instance.AddFriend(u);
                foreach (var item in u.weapons)
                {
                    item.targetTeam = UnitTeam.Enemy;
                }
            }
            else
            {
                UnitMgr.Instance.AddEnemy(u);
                foreach (var item in u.weapons)
                {
                    item.targetTeam = UnitTeam.Friend;
                }
            }

            barrack.SpawnSolider(u);
            barrack.soldierDef = soldierDef;

            return u;
        }

        /// <summary>
        /// 复活士兵
        /// </summary>
        private void ReliveSoldider()
        {
            float reliveTime = barrack.summonRebirthSpeed;
            // Revival waits until summonRebirthSpeed seconds have passed since lastReliveTime;
            // with 10 and a last revival at 30 s, nothing happens before 40 s.
            if ((lastReliveTime + reliveTime) > Time.time)
            {
                return;
            }

            Vector3 deathPosition;
            // At most one dead soldier is revived per call; an empty dead list leaves the timer
            // untouched, so the next death can be revived as soon as the cooldown allows.
            if (!barrack.PopDeadSoldier(out deathPosition))
            {
                return;
            }

            Unit u = SpawnSoldider();
            UnityEngine.AI.NavMeshAgent agent = u.GetComponent<UnityEngine.AI.NavMeshAgent>();
            Vector3 newPos = transform.position;
            newPos.y = 0;
            if (agent != null)
            {
                // The soldier appears at the tower, snapped to the nearest NavMesh point within
                // 1000 units over all areas (-1), and is warped there so the agent stays on the
                // mesh.
                if (UnityEngine.AI.NavMesh.SamplePosition(newPos, out UnityEngine.AI.NavMeshHit navMeshHit, 1000f, -1))
                {
                    newPos = navMeshHit.position;
                    agent.Warp(newPos);
                }

                // A revived defender takes its death spot as its new home and, if its object is
                // active, walks back to it from the tower.
                if (u.TryGetComponent<HeroDefenseBehavior>(out HeroDefenseBehavior heroDefenseBehavior))
                {
                    heroDefenseBehavior.initPosition = deathPosition;
                    if (u.gameObject.activeSelf)
                    {
                        agent.destination = deathPosition;
                    }
                }
            }
            else
            {
                u.transform.position = newPos;
            }
            lastReliveTime = Time.time;
            Barrack.positions[u.UnitId] = deathPosition;
            BattleAgent.Instance.TryPlaySound("friend_summon", newPos);
        }

        /// <summary>
        /// 塔出士兵行为
        /// </summary>
        public bool UpdateTowerSpawnSoldier()
        {

            if (!spawned)
            {
                // 总生成几个
                int value = barrack.summonCount;
                // All summonCount soldiers are spawned before ResetSoldierHomePlace runs once for
                // the whole batch; a count of 0 spawns none but still marks the batch as done.
                for (int i = 0; i < value; i++)
                {
                    SpawnSoldider();
                }
                // 重新计算士兵归宿
                Barrack.ResetSoldierHomePlace(barrack.barrackType, host.unitTeam);

                spawned = true;
                // In the tower, main tower and hero editing modes, the soldiers still spawn but
                // are hidden.
                switch (Spawner.Instance.BattleMode)
                {
                    case BattleMode.EditTower:
                    case BattleMode.EditTowerMain:
                    case BattleMode.EditHero:
                        barrack.SetSoldierVisible(false);
                        break;
                }

                BattleAgent.Instance.TryPlaySound("friend_summon", transform.position);
                lastReliveTime = Time.time;
            }
            else ReliveSoldider();

            return true;
        }
    }
}
