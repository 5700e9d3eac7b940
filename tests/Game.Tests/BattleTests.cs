/*
 * Drives the battle code end to end under xUnit. Each test boots the example game through the
 * GameTest base, has Lua build the battle scene and place units, advances frames through Engine,
 * then reads state back both from Lua expressions and from C# singletons such as UnitMgr.Instance,
 * BattleAgent.Instance and EzPool.Instance. The Scene helper must run before any Lua that names
 * scene, B or V3, because it defines those globals. Every test also asserts that the base's errors
 * collection is empty, so a reported error fails a test even when its other asserts hold.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Battle;
using DrareRia;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The battle jobs, started as the player starts them: GameApp on the example game folder, the
    /// scene and templates built by its Lua (battle.scene), then frames.
    /// </summary>
    public class BattleTests : GameTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. Barrack
        /// soldiers and Timer are static and would otherwise carry over from the previous test.
        /// </summary>
        public BattleTests() : base(Example)
        {
            Barrack.ClearAllSoldiers();
            Timer.StopAll();
        }

        /// <summary>The scene built by Lua (as `scene`), its objects started.</summary>
        static void Scene(string more = "")
        {
            // Boots the lighter battle.scene entry rather than the full battle entry, so only what
            // a test places takes part.
            Boot("battle.scene");
            // Defines the globals that every later snippet relies on: scene is the built scene
            // table, B is the CS.Battle namespace and V3 is Vector3.
            Lua("scene = require('battle.scene').build() B = CS.Battle V3 = CS.UnityEngine.Vector3");
            // One frame lets the objects the build created start before the extra code touches
            // them.
            Engine.Step();
            // The extra code runs only after that frame; with the default empty string it does
            // nothing.
            Lua(more);
        }

        /// <summary>
        /// Returns the first value the chunk returns, or null when it returns none. The new keyword
        /// hides a Lua member of the base.
        /// </summary>
        new static object Lua(string code) => LuaManager.Instance.LuaEnv.DoString(code).FirstOrDefault();
        /// <summary>
        /// A plain cast, so T must match the exact type the value comes back as; numbers go through
        /// Num instead.
        /// </summary>
        static T Lua<T>(string expression) => (T)Lua("return " + expression);
        static double Num(string expression) => Convert.ToDouble(Lua("return " + expression));

        /// <summary>
        /// Runs the real battle entry rather than Scene, so the whole wave, from spawning to the
        /// win and the quit request, is covered.
        /// </summary>
        [Fact]
        public void TheBattleEntryRunsAWaveToItsWin()
        {
            Boot("battle");
            // Runs a fixed number of engine steps, unlike RunFor used elsewhere, which advances by
            // seconds.
            Engine.Run(3000);
            // The quit request is the sign that the battle finished on its own.
            Assert.True(Engine.QuitRequested);
            Assert.Empty(errors);
            // A win leaves no enemies in UnitMgr.
            Assert.Empty(UnitMgr.Instance.enemies);
            // Three grunts of 100 hp, 40 a shot: each of the main tower's nine shots is tallied
            // under its id times 100 (the first hit was once kept as 0).
            Assert.Equal(9 * 40f, BattleAgent.Instance.friendDamages[1100]);
            // The healer, ready once its first clip has played, healed the 100 the main tower started short.
            Assert.Equal(1000.0, UnitMgr.Instance.friends.Single(u => u.GetComponent<Attr>().pos == 0).GetComponent<Health>().health);
        }

        /// <summary>
        /// StartSpawn runs the first wave in Challenge mode, and the four reduce values are set
        /// before any enemy appears, so the first enemy already carries them. The subscribed
        /// handler stores the win flag in over, which lets the test see whether the win check ever
        /// fired.
        /// </summary>
        [Fact]
        public void TheSpawnerSpawnsEachGroupAtItsIntervalScaledAndStartsTheWinCheck()
        {
            Scene("over = nil scene.agent:GameOverEvent('+', function(w) over = w end) " +
                  "scene.spawner:StartSpawn(B.BattleMode.Challenge, 1, 1) scene.spawner:SetEnemyReduceValue(0.5, 0.5, 0.2, 0)");
            // A tenth of a second is enough for the first group's enemy to appear.
            Engine.RunFor(0.1f);
            var enemy = Assert.Single(UnitMgr.Instance.enemies);
            // Health is rounded to three places to absorb float error. Max health, current health
            // and damage all come out reduced from their table values.
            Assert.Equal((50.0, 40.0, 5f), (enemy.GetComponent<Health>().maxHealth, Math.Round(enemy.GetComponent<Health>().health, 3), enemy.GetComponent<Attr>().damage));
            // Compared to four decimal places, because 100/30 is not exact in float.
            Assert.Equal(100f / 30, enemy.GetComponent<DropItem>().gold, 4);
            // Two seconds later the next group has come in, so the wave's interval has passed
            // once.
            Engine.RunFor(2f);
            Assert.Equal(2, UnitMgr.Instance.enemies.Count);
            Lua("scene.spawner:StopSpawn() scene.units:KillAllEnemies()");   // the wave and the win check stop
            // Three seconds with spawning stopped bring no new enemy, and over stays nil because
            // stopping the spawn also stopped the win check.
            Engine.RunFor(3f);
            Assert.Empty(UnitMgr.Instance.enemies);
            Assert.Null(Lua("return over"));
            // Restarting the spawn starts the wave and its win check again from the beginning.
            Lua("scene.spawner:StartSpawn(B.BattleMode.Challenge, 1, 1)");
            // After 4.5 s the restarted wave has put out three enemies.
            Engine.RunFor(4.5f);
            Assert.Equal(3, UnitMgr.Instance.enemies.Count);
            // Walks backwards from Count - 1 to 0 because RemoveEnemy shrinks the list; a forward
            // walk would skip every other entry.
            Lua("for i = scene.units.enemies.Count - 1, 0, -1 do scene.units:RemoveEnemy(scene.units.enemies[i].gameObject) end");
            // One frame is enough for the win check to see the empty list and report true.
            Engine.Step();
            Assert.Equal(true, Lua("return over"));
            Assert.Empty(errors);
        }

        /// <summary>
        /// Friends use the third place argument 2 and enemies use 1. The find helper searches
        /// enemies within 10 of the origin, with tag mask 3 by default. hidden stands nearest, at z
        /// 2, but has tag 2 + 4, and every pick is expected to pass it over.
        /// </summary>
        [Fact]
        public void UnitMgrFindsByTeamTagAndRuleAndTheLastTowerLoses()
        {
            Scene(@"over = nil scene.agent:GameOverEvent('+', function(w) over = w end)
                tower = scene.place('tower1101', V3.zero, 2) tower:GetComponent(typeof(B.TowerFireBehavior)).isPause = true
                land = scene.place('enemy1', V3(0, 0, 6), 1) far = scene.place('enemy1', V3(0, 0, 9), 1)
                air = scene.place('enemy1', V3(0, 0, 8), 1) air.unitTag = 1
                hidden = scene.place('enemy1', V3(0, 0, 2), 1) hidden.unitTag = 2 + 4
                function find(rule, tag) local u = scene.units:FindUnit(B.UnitTeam.Enemy, tag or 3, rule, 10, V3.zero) return u and u.unit end");
            // Nearest with mask 3 picks land at z 6 over far at z 9 and air at z 8; hidden at z 2
            // is skipped.
            Assert.True(Lua<bool>("find(B.TargetRule.Nearest) == land"));
            Assert.True(Lua<bool>("find(B.TargetRule.Farthest) == far"));
            // AirFirst prefers air, tag 1, even though land is nearer.
            Assert.True(Lua<bool>("find(B.TargetRule.AirFirst) == air"));
            // With mask 1 only air matches.
            Assert.True(Lua<bool>("find(B.TargetRule.Nearest, 1) == air"));
            // The friend search with mask 64 and range 5 finds the paused tower at the origin.
            Assert.True(Lua<bool>("scene.units:FindUnit(B.UnitTeam.Friend, 64, B.TargetRule.Nearest, 5, V3.zero).unit == tower"));
            // Mask 2 and range 9.5 take land (6) and far (9). air has only tag 1, and hidden is
            // skipped as before, which gives 2.
            Assert.Equal(2.0, Num("scene.units:FindUnits(B.UnitTeam.Enemy, 2, B.TargetRule.Nearest, 9.5, V3.zero).Count"));
            // A friend out of range, however high its taunt, does not weigh in the taunt pick.
            Lua(@"other = scene.place('tower1101', V3(0, 0, 50), 2) other:GetComponent(typeof(B.TowerFireBehavior)).isPause = true
                tower:GetComponent(typeof(B.Attr)).taunt, other:GetComponent(typeof(B.Attr)).taunt = 1, 100");
            var tower = Lua<Unit>("tower");
            // Repeated twenty times so the result cannot pass by chance if the pick varies between
            // calls. other, with taunt 100, sits at z 50, outside range 5.
            for (int i = 0; i < 20; i++)
                Assert.Same(tower, UnitMgr.Instance.FindUnit(UnitTeam.Friend, UnitTag.Tower, TargetRule.Taunt, 5, Vector3.zero)?.unit);
            // Removing other leaves tower as the only friend, which the lose check below depends
            // on.
            Lua("scene.units:RemoveFriend(other.gameObject)");
            Lua("scene.units:RemoveEnemy(land.gameObject)");
            // With land gone, the nearest mask-2 enemy is far. hidden, at z 2, is still passed
            // over.
            Assert.True(Lua<bool>("find(B.TargetRule.Nearest, 2) == far"));
            // The lose check must be started before the removal. Removing the last friend then
            // ends the game.
            Lua("scene.units:StartCheckGameLose() scene.units:RemoveFriend(tower.gameObject)");
            Engine.Step();
            // over is false, meaning a loss rather than a win.
            Assert.Equal(false, Lua("return over"));
            Assert.Empty(errors);
        }

        /// <summary>
        /// Crit rate 1 makes every hit crit. Target id 7 gives the reflected damage a known key in
        /// enemyDamages. The tower's health is set to 500 so that lifesteal and reflect show in
        /// both directions.
        /// </summary>
        [Fact]
        public void DamageTargetAppliesCritDefenceShieldLifestealAndReflectAndTalliesAndShowsIt()
        {
            Scene(@"tower = scene.place('tower1101', V3.zero, 2) tower:GetComponent(typeof(B.TowerFireBehavior)).isPause = true
                target = scene.place('enemy1', V3(0, 0, 30), 1)
                local a, t = tower:GetComponent(typeof(B.Attr)), target:GetComponent(typeof(B.Attr))
                a.critRate, a.critDamage, a.xiXue, t.defense, t.rebounce, t.id = 1, 0.5, 0.5, 0.5, 0.5, 7
                tower:GetComponent(typeof(B.Health)).health = 500
                scene.spawner.BattleMode = B.BattleMode.Challenge
                target.gameObject:AddComponent(typeof(B.Shield)):Init(30, 0)
                scene.units:StartCheckGameLose()
                scene.agent:DamageTarget(tower.UnitId, target.UnitId, 100)");
            // 100, crit x(0.5 + 1.5), defence x0.5, the shield takes 30: 70.
            Assert.Equal(930.0, Num("target:GetComponent(typeof(B.Health)).health"));
            // Lifesteal 0.5 of 70, then 70 x 0.5 x 0.2 reflected.
            Assert.Equal(528.0, Num("tower:GetComponent(typeof(B.Health)).health"), 3);
            // The tally holds the 70 that got through the shield, not the raw 100 or the 200 after
            // the crit.
            Assert.Equal(70f, BattleAgent.Instance.friendDamages[1100]);
            // The 7 reflected back to the tower is tallied under the target's id 7.
            Assert.Equal(7f, BattleAgent.Instance.enemyDamages[7]);
            // A few frames let the damage number appear under the UI pool.
            Engine.Run(3);
            var shown = BattleAgent.Instance.uiPool.GetComponentsInChildren<UnityEngine.UI.Text>().Select(t => t.text);
            // The shown number is the 70 dealt after the shield.
            Assert.Contains("70", shown);
            Assert.Empty(errors);
        }

        /// <summary>
        /// The grunt starts at z 12 with its navmesh destination at the origin, so it walks to the
        /// paused tower and stops short of it, within melee range.
        /// </summary>
        [Fact]
        public void BehavioursWalkAimAndFireAndClipEventsReachTheirHandlers()
        {
            Scene(@"tower = scene.place('tower1101', V3.zero, 2) tower:GetComponent(typeof(B.TowerFireBehavior)).isPause = true
                grunt = scene.place('enemy1', V3(0, 0, 12), 1, 100)
                grunt:GetComponent(typeof(CS.UnityEngine.AI.NavMeshAgent)).destination = V3.zero
                scene.units:StartCheckGameLose()
");
            Engine.RunFor(3f);
            // After 3 s it stands between 2 and 3.1 from the tower, stopped rather than
            // overlapping it.
            Assert.InRange(Num("grunt.transform.position.z"), 2, 3.1);
            Engine.RunFor(3f);
            // The melee weapon hits 10 once a second once it stands at the tower.
            Assert.InRange(Num("tower:GetComponent(typeof(B.Health)).health"), 960, 990);
            // The bomber is placed at z -4.5, just behind the tower.
            Lua("bomber = scene.place('bomber', V3(0, 0, -4.5), 1, 100)");
            Engine.RunFor(3f);
            // The attack clip's OnKillSelf event blew it up, hitting the tower for its 50.
            Assert.True(Lua<bool>("bomber.UnitId.IsDead"));
            // The range 900 to 940 allows for the melee grunt's continuing hits on top of the
            // bomber's 50.
            Assert.InRange(Num("tower:GetComponent(typeof(B.Health)).health"), 900, 940);
            Assert.Empty(errors);
        }

        /// <summary>
        /// buff() fills BuffArgs with a value of 0, an update interval of 1 and a max stack of 1
        /// unless given. The two poisons are identical with a max stack of 3, so the second stacks
        /// onto the first instead of replacing it.
        /// </summary>
        [Fact]
        public void BuffsChangeTheUnitForTheirTimeAndStack()
        {
            Scene(@"tower = scene.place('tower1101', V3.zero, 2) tower:GetComponent(typeof(B.TowerFireBehavior)).isPause = true
                u = scene.place('enemy1', V3(0, 0, 30), 1, 1000) h = u:GetComponent(typeof(B.Health)) m = u:GetComponent(typeof(B.BuffMgr))
                function buff(t, d, v, i, stack) local a = B.BuffArgs() a.type, a.duration, a.value, a.updateInterval, a.maxStack = t, d, v or 0, i or 1, stack or 1 return m:AddBuff(a, tower.UnitId) end
                buff(B.BuffType.Stun, 1) buff(B.BuffType.AttackSpeed, 1, 0.5) buff(B.BuffType.Invincible, 1)
                buff(B.BuffType.Shield, 0.5, 40, 1) buff(B.BuffType.Poison, 2.5, 10, 1, 3) buff(B.BuffType.Poison, 2.5, 10, 1, 3)");
            // stun is a counter; one active stun makes it 1.
            Assert.Equal(1.0, Num("m.stun"));
            Assert.True(Lua<bool>("u:GetComponent(typeof(CS.UnityEngine.AI.NavMeshAgent)).isStopped"));
            // Base speed 1.0 plus the 0.5 from AttackSpeed gives 1.5, and it returns to 1.0 when
            // the buff ends.
            Assert.Equal(1.5, Num("u:GetComponent(typeof(B.Attr)).speed"));
            Assert.Equal(40.0, Num("u:GetComponent(typeof(B.Shield)).value"));
            Assert.True(Lua<bool>("B.Util.HasTag(u.unitTag, B.UnitTag.Invincible)"));
            // The second poison stacked onto the first: 10 at once, then 20 a second.
            Engine.RunFor(1.1f);
            // All the 1 s buffs have ended after 1.1 s, so stun and speed are back to their base
            // values.
            Assert.Equal((0.0, 1.0), (Num("m.stun"), Num("u:GetComponent(typeof(B.Attr)).speed")));
            Assert.False(Lua<bool>("B.Util.HasTag(u.unitTag, B.UnitTag.Invincible)"));
            // 1000 less 10 at once and 20 at the first tick gives 970.
            Assert.Equal(970.0, Num("h.health"));
            Lua("buff(B.BuffType.Heal, 0.5, 25, 1)");
            Engine.RunFor(2f);
            // 975 from 970 fits one 25 heal against one more 20 poison tick.
            Assert.Equal(975.0, Num("h.health"));
            // Both buffs have expired and are removed, not merely left at zero.
            Assert.False(Lua<bool>("m:HasBuff(B.BuffType.Poison) or m:HasBuff(B.BuffType.Heal)"));
            // A stun that outlasts the start of an immunity still ends with its time.
            Lua("buff(B.BuffType.Stun, 1) buff(B.BuffType.ImmuneControl, 2)");
            Engine.RunFor(1.1f);
            // ImmuneControl does not keep the earlier stun's count from being released.
            Assert.Equal(0.0, Num("m.stun"));
            Assert.Empty(errors);
        }

        /// <summary>
        /// weaponCount 2 gives two beams. The towers start at 990, 900 and 800, so b and c are the
        /// two most injured and a is left out.
        /// </summary>
        [Fact]
        public void AHealerHealsItsMostInjuredAlliesTogetherAndReusesItsBeams()
        {
            Scene(@"scene.agent:SetBattleInfo(B.BattleInfo(), B.BattleInfo())
                healer = scene.place('healer1', V3(0, 0, -3), 2)
                healer:GetComponentInChildren(typeof(B.Hero8HealWeaponAttr)).weaponCount = 2
                function tower(x, hp) local t = scene.place('tower1101', V3(x, 0, 0), 2) t:GetComponent(typeof(B.TowerFireBehavior)).isPause = true
                    t:GetComponent(typeof(B.Health)).health = hp return t:GetComponent(typeof(B.Health)) end
                a, b, c = tower(3, 990), tower(6, 900), tower(9, 800)");
            // Ready at 0.4 s, then 20 every 0.5 s to the two most injured together.
            Engine.RunFor(1.2f);
            // Ready at 0.4 s and healing every 0.5 s, the healer heals twice by 1.2 s, so b and c
            // each gain 2 × 20 = 40 and a stays at 990.
            Assert.Equal((990.0, 940.0, 840.0), (Num("a.health"), Num("b.health"), Num("c.health")));
            // a and c are full: one beam is hidden, then shown again when a is hurt.
            Lua("a.health, c.health = a.maxHealth, c.maxHealth");
            // With only one injured ally left, one beam is hidden.
            Engine.RunFor(0.2f);
            Lua("a.health = 900");
            Engine.RunFor(1f);
            // The true flag counts inactive pooled objects too. Exactly two heal1 beams means the
            // hidden one was reused when a was hurt, not spawned again.
            Assert.Equal(2, EzPool.Instance.GetComponentsInChildren<PoolObject>(true).Count(p => p.poolName == "heal1"));
            Assert.Empty(errors);
        }

        /// <summary>
        /// The caster's BlackholeAttr gives the hole a duration of 1 s, and the hole's death clip
        /// lasts 0.3 s.
        /// </summary>
        [Fact]
        public void ABlackholeIsRemovedAfterItsTimeAlsoWhenItsCasterHasDied()
        {
            Scene(@"scene.unit('blackhole1', { tag = 2, agent = false, behaviour = B.BlackholeBehavior,
                    clips = { scene.clip('stand', 1, true), scene.clip('death', 0.3) }, extra = { [B.BlackholeAttr] = {} } })
                scene.unit('caster', { tag = 2 + 64, agent = false, behaviour = B.TowerFireBehavior, weapons = { { class = B.BlackholeWeapon } },
                    extra = { [B.BlackholeAttr] = { initBlackholeDuration = 1 } } })
                caster = scene.place('caster', V3.zero, 2) caster:GetComponent(typeof(B.TowerFireBehavior)).isPause = true");
            var caster = Lua<Unit>("caster");
            // Calls the weapon's hit handler directly at z 5 instead of waiting for a shot; the
            // first argument is null.
            caster.GetComponentInChildren<BlackholeWeapon>().OnBulletHit(null, new RaycastHit { point = new Vector3(0, 0, 5) }, Quaternion.identity);
            // One frame lets the spawned hole register with UnitMgr.
            Engine.Step();
            var hole = Assert.Single(UnitMgr.Instance.friends, u => u.name.StartsWith("blackhole1"));
            // The caster dies and returns to the pool, as a despawned unit does.
            UnitMgr.Instance.RemoveFriend(caster.gameObject);
            caster.gameObject.SetActive(false);
            // 1.5 s covers the 1 s duration plus the 0.3 s death clip, even with the caster gone.
            Engine.RunFor(1.5f);
            Assert.DoesNotContain(hole, UnitMgr.Instance.friends);
            // The hole is deactivated, as a unit returned to its pool is, not just dropped from
            // the list.
            Assert.False(hole.gameObject.activeSelf);
            Assert.Empty(errors);
        }

        /// <summary>
        /// Duration 0.5 and cd 0.5 alternate on and off every half second. The checks at 0.25, 0.75
        /// and 1.25 s fall inside on, off and on phases.
        /// </summary>
        [Fact]
        public void InvincibleHoldsTheCounterForItsDurationOnlyAndLetsGoWhenDisabled()
        {
            Scene(@"u = scene.place('enemy1', V3(0, 0, 30), 1) u:GetComponent(typeof(B.EnemyMeleeBehavior)).isPause = true
                m = u:GetComponent(typeof(B.BuffMgr)) inv = u.gameObject:AddComponent(typeof(B.Invincible))
                inv:Reset() inv.duration, inv.cd, inv.enabled = 0.5, 0.5, true");
            Engine.RunFor(0.25f);
            // The BuffMgr invincible counter is 1 during the first on phase.
            Assert.Equal(1.0, Num("m.invincible"));
            // Off for cd, on again after it: the counter goes back to 0, then to 1, not below.
            Engine.RunFor(0.5f);
            Assert.Equal(0.0, Num("m.invincible"));
            Engine.RunFor(0.5f);
            Assert.Equal(1.0, Num("m.invincible"));
            Lua("inv.enabled = false");
            // Disabling the component drops the counter at once, without a frame.
            Assert.Equal(0.0, Num("m.invincible"));
            Assert.Empty(errors);
        }

        /// <summary>
        /// The three effects are registered for the units to show. Both enemies are paused so that
        /// nothing but the views changes.
        /// </summary>
        [Fact]
        public void UnitEffectsShowForTheirTimeAndBlessingsStayUntilTheUnitGoes()
        {
            Scene(@"for _, n in ipairs({ 'bless_tough_', 'cure_', 'shield_' }) do scene.effect(n, false, 60) end
                blessed = scene.place('enemy1', V3(0, 0, 30), 1) plain = scene.place('enemy1', V3(4, 0, 30), 1)
                for _, u in ipairs({ blessed, plain }) do u:GetComponent(typeof(B.EnemyMeleeBehavior)).isPause = true end
                bv, pv = blessed:GetComponent(typeof(B.UnitView)), plain:GetComponent(typeof(B.UnitView))
                bv:ShowAttackBless() bv:ShowHeal() pv:ShowHeal()
                -- A shield whose effect is let go before its first load: the next one still shows.
                shield = plain.gameObject:AddComponent(typeof(B.Shield)) shield.enabled = false");
            // The frame in which the disabled shield's effect would first load.
            Engine.Step();
            // Re-enabled after that frame, the shield must still show its effect once.
            Lua("shield.enabled = true");
            Engine.RunFor(2f);
            var blessed = Lua<Unit>("blessed").GetComponent<UnitView>();
            // The heal is over; the blessing is still up.
            Assert.True(blessed.attackBlessGo?.gameObject?.activeSelf);
            Assert.False(Lua<bool>("bv.healGo.gameObject.activeSelf"));
            // Exactly one shield_ object under plain: the disable and enable left neither none nor
            // a duplicate.
            Assert.Single(Lua<Unit>("plain").GetComponentsInChildren<PoolObject>(), p => p.poolName == "shield_");
            // Units put away (as the pool does) keep no effect to show again once they are reused.
            Lua("blessed.gameObject:SetActive(false) plain.gameObject:SetActive(false)");
            // Deactivation clears the views' references, so a reused unit starts with none.
            Assert.True(Lua<bool>("bv.attackBlessGo == nil and bv.healGo == nil and pv.healGo == nil"));
            Assert.Empty(errors);
        }

        /// <summary>
        /// fireRate 100 and firstFireCd 0 let the satellite fire as soon as its aim allows. It
        /// starts at height 8 above the origin, and both enemies are paused at z 10.
        /// </summary>
        [Fact]
        public void APoisonSatelliteFliesOverTheCrowdHitsItAndGivesBackItsFlight()
        {
            Scene(@"scene.spawner.BattleMode = B.BattleMode.Challenge scene.effect('poison1', false, 5)
                scene.unit('satpoison', { tag = 1, agent = false, behaviour = B.SatelliteAircraftBehavior,
                    weapons = { { class = B.SatellitePoisonWeapon, damage = 30, fireRate = 100, fields = { bullet = 'poison1', firstFireCd = 0 } } } })
                sat = scene.place('satpoison', V3(0, 8, 0), 2)
                es = { scene.place('enemy1', V3(0, 0, 10), 1), scene.place('enemy1', V3(1, 0, 10), 1) }
                for _, e in ipairs(es) do e:GetComponent(typeof(B.EnemyMeleeBehavior)).isPause = true end");
            Engine.RunFor(3f);
            // Two seconds over the crowd, then its shot from the muzzle (half a unit off its centre) hit
            // the one it aimed at, and it flies on its own again.
            Assert.True(Num("es[1]:GetComponent(typeof(B.Health)).health") < 1000);
            // isAnotherMove false means the satellite's own flight has been given back.
            Assert.False(Lua<bool>("sat:GetComponent(typeof(B.SatelliteAircraftBehavior)).isAnotherMove"));
            Assert.Empty(errors);
        }

        [Fact]
        public void ABarrackSpawnsItsSoldiersFromTheTableAndRevivesThem()
        {
            Scene("barrack = scene.place('barrack1', V3(3, 0, -2), 2)");
            // One frame lets the barrack spawn its soldiers.
            Engine.Step();
            var soldiers = UnitMgr.Instance.friends.Where(u => Battle.Util.HasTag(u.unitTag, UnitTag.Soldier)).ToList();
            Assert.Equal(2, soldiers.Count);
            // Soldier_HP_1 of TowerInLevel 1 at star 1 (no addition).
            Assert.All(soldiers, s => Assert.Equal(50.0, s.GetComponent<Health>().maxHealth));
            // Removing one soldier as if it had died starts its revival.
            UnitMgr.Instance.RemoveFriend(soldiers[0].gameObject);
            Engine.RunFor(1.2f);
            // After 1.2 s the barrack is back to two soldiers.
            Assert.Equal(2, UnitMgr.Instance.friends.Count(u => Battle.Util.HasTag(u.unitTag, UnitTag.Soldier)));
            Assert.Empty(errors);
        }

        /// <summary>
        /// A limit of 2 lets two spawns through and refuses the third. The callback records the
        /// spawned object, or false when it gets none, so the order of results can be read back.
        /// </summary>
        [Fact]
        public void EzPoolSpawnsUpToItsLimitReusesAndExpires()
        {
            Scene(@"B.EzPool.SetSpawnLimit({ 2, 2, 2 }) got = {}
                function spawn() B.EzPool.TrySpawn('birth1', V3(1, 0, 1), function(go) got[#got + 1] = go or false end) end
                spawn()");
            // The first spawn happens a frame before the next two, and all three count toward the
            // same limit.
            Engine.Step();
            Lua("spawn() spawn()");
            // Refused spawns still call back, with no object, so got has three entries.
            Assert.Equal("true,true,false", Lua("local t = {} for _, g in ipairs(got) do t[#t + 1] = tostring(g ~= false) end return table.concat(t, ',')"));
            var first = Lua<GameObject>("got[1]");
            Engine.RunFor(1.1f);   // AutoDespawn returns them
            Assert.False(first.activeSelf);
            Lua("spawn()");
            // The despawned object was put back under the pool.
            Assert.Same(first.transform.parent, EzPool.Instance.transform);
            // The fourth spawn reuses one of the first two objects instead of making a new one.
            Assert.True(Lua<bool>("got[4] == got[2] or got[4] == got[1]"));
            // Expiry then trims the idle pooled objects to a single PoolObject after 1.2 s.
            Lua("scene.pool:CheckExpireObj(0.5, 0.5)");
            Engine.RunFor(1.2f);
            Assert.Single(EzPool.Instance.GetComponentsInChildren<PoolObject>(true));
            // Forced spawns are not counted, and their return does not loosen the limit.
            Lua("got = {} for i = 1, 3 do B.EzPool.TrySpawn('birth1', V3.zero, function() end, true) end");
            Engine.RunFor(1.1f);
            // After the forced objects have despawned, the limit still allows two and refuses the
            // third.
            Lua("spawn() spawn() spawn()");
            Assert.Equal("true,true,false", Lua("local t = {} for _, g in ipairs(got) do t[#t + 1] = tostring(g ~= false) end return table.concat(t, ',')"));
            Assert.Empty(errors);
        }

        [Fact]
        public void ATapSetsTheMainTowersTargetAndAimState()
        {
            // The tap lands on e2's screen point, raised by one unit, while e1 stands on the other
            // side.
            Scene(@"tower = scene.place('tower1101', V3.zero, 2) tower:GetComponent(typeof(B.TowerFireBehavior)).isPause = true
                scene.spawner.BattleMode = B.BattleMode.Challenge
                aim = tower.gameObject:AddComponent(typeof(B.AimTarget)) aim.mainTower = tower
                e1 = scene.place('enemy1', V3(-5, 0, 10), 1) e2 = scene.place('enemy1', V3(5, 0, 10), 1)
                aimed = 0 scene.agent:AimEvent('+', function() aimed = aimed + 1 end)
                local p = scene.camera:WorldToScreenPoint(e2.transform.position + V3(0, 1, 0))
                CS.Lean.Touch.LeanTouch.Tap(CS.UnityEngine.Vector2(p.x, p.y))");
            // The tap sets the weapon's target and fires AimEvent exactly once, all within the
            // same call.
            Assert.True(Lua<bool>("tower.weapons:GetValue(0).target == e2.UnitId and aimed == 1"));
            Engine.Step();
            // One frame later the aim state reports the target in range.
            Assert.Equal(AimState.InRange, Lua<AimState>("aim.aimState"));
            Assert.Empty(errors);
        }

        /// <summary>
        /// Every area call comes from the friend side, so each hits every enemy. es[3] is air, far
        /// from the two at z 20, which tests that DamageEnemies and the stun reach it as well.
        /// </summary>
        [Fact]
        public void AreaSkillsFromLuaHitTheWholeSide()
        {
            Scene(@"tower = scene.place('tower1101', V3.zero, 2) tower:GetComponent(typeof(B.TowerFireBehavior)).isPause = true
                es = { scene.place('enemy1', V3(0, 0, 20), 1), scene.place('enemy1', V3(2, 0, 20), 1), scene.place('enemy1', V3(0, 0, 40), 1) }
                es[3].unitTag = 1 F = B.UnitTeam.Friend
                function hp(i) return es[i]:GetComponent(typeof(B.Health)).health end
                dealt = scene.units:DamageEnemies(F, 0.1)
                scene.units:MegaMonster1(F, V3(0, 0, 20), 5, 10, 50, 1)
                scene.units:StunAndVulnerableAllEnemies(F, 2, 0.2)
                scene.units:SetBehaviorPause(true)
                scene.units:MegaMonster2(F, V3(0, 0, 38), V3(0, 0, 42), 10, 0, 0)");
            // Each of the three 1000-health enemies loses 0.1 of it, 100 each, and the call
            // returns -300, the sum as a negative number.
            Assert.Equal(-300.0, Num("dealt"));
            // The air unit, vulnerable by 0.2 by then, took 10% of its health from the sweep's first tick.
            Assert.Equal((750.0, 750.0, 780.0), (Num("hp(1)"), Num("hp(2)"), Math.Round(Num("hp(3)"), 3)));
            // StunAndVulnerableAllEnemies sets stun to 2 and vulnerable to 0.2; the value is
            // rounded to absorb float error.
            Assert.Equal((2.0, 0.2), (Num("es[1]:GetComponent(typeof(B.BuffMgr)).stun"), Math.Round(Num("es[1]:GetComponent(typeof(B.Attr)).vulnerable"), 3)));
            // SetBehaviorPause(true) pauses each enemy's behaviour.
            Assert.True(Lua<bool>("es[2]:GetComponent(typeof(B.EnemyMeleeBehavior)).isPause"));
            Lua("scene.units:KillAllEnemies()");
            // KillAllEnemies empties the list at once, without a frame.
            Assert.Empty(UnitMgr.Instance.enemies);
            Assert.Empty(errors);
        }

        [Fact]
        public void TheDebugCameraTurnsZoomsPausesAndShakes()
        {
            // The field of view is set to 60 so that the zoom can be measured from it.
            Scene("cam = scene.camera cam.fieldOfView = 60");
            var rig = GameObject.Find("CameraRig").transform;
            Input.SetKey(KeyCode.LeftArrow, true);
            Input.SetKey(KeyCode.UpArrow, true);
            // The keys are held for one frame only.
            Engine.Step();
            Input.SetKey(KeyCode.LeftArrow, false);
            Input.SetKey(KeyCode.UpArrow, false);
            // One frame of the left arrow turns the rig to a y angle of 3 degrees.
            Assert.Equal(3f, rig.eulerAngles.y, 3);
            // One frame of the up arrow moves the field of view from 60 to 64.
            Assert.Equal(64.0, Num("cam.fieldOfView"), 3);
            Input.SetKey(KeyCode.Space, true);
            Engine.Step();
            Input.SetKey(KeyCode.Space, false);
            // Space pauses by setting timeScale to 0.
            Assert.Equal(0f, Time.timeScale);
            // timeScale is static, so it is restored here; otherwise later time-based steps would
            // not move.
            Time.timeScale = 1;
            Lua("local t = CS.UnityEngine.GameObject('shaker'):AddComponent(typeof(B.CameraShakeTrigger)) t.shakeParams = CS.CameraShake.BounceShake.Params() t:Stomp(V3.zero)");
            // One Stomp starts exactly one active shake.
            Assert.Single(CameraShake.CameraShaker.Instance.ActiveShakes);
            Assert.Empty(errors);
        }

        [Fact]
        public void WeaponsOfEachKindHitTheirTarget()
        {
            // scene.guns() returns a table keyed by weapon kind, one target per kind.
            Scene("scene.units:StartCheckGameLose() scene.spawner.BattleMode = B.BattleMode.Challenge hits = scene.guns()");
            Engine.RunFor(6f);
            foreach (var kind in new[] { "Homing", "Missile", "Ray", "Laser", "Parabola", "Summon" })
                Assert.True(Num($"hits.{kind}:GetComponent(typeof(B.Health)).health") < 1000, kind);
            // The inactive flag also counts projectiles already returned to the pool.
            Assert.NotEmpty(EzPool.Instance.GetComponentsInChildren<HomingProjectile>(true));
            Assert.NotEmpty(EzPool.Instance.GetComponentsInChildren<MissileProjectile>(true));
            Assert.Empty(errors);
        }

        [Fact]
        public void TheSweepingLasersLateSplashHitsOnlyItsTargetTag()
        {
            // damagePercent 0.5 and targetTag 2 set the late splash. The air unit, tag 1, stands
            // close to the land unit, so only the tag can keep it out.
            Scene(@"scene.effect('bullet111', false, 5)
                scene.unit('gun111', { tag = 64, agent = false, behaviour = B.TowerFireBehavior, fields = { specArtifact = true },
                    weapons = { { class = B.Weapon111, range = 12, targetTag = 2, fields = { bullet = 'bullet111', damagePercent = 0.5 } } } })
                gun = scene.place('gun111', V3.zero, 2) gun:GetComponent(typeof(B.TowerFireBehavior)).isPause = true
                land = scene.place('enemy1', V3(0, 0, 8), 1) air = scene.place('enemy1', V3(0.8, 0, 8.5), 1) air.unitTag = 1
                for _, e in ipairs({ land, air }) do e:GetComponent(typeof(B.EnemyMeleeBehavior)).isPause = true end");
            var weapon = Lua<Weapon111>("gun.weapons:GetValue(0)");
            // A real raycast along z at height 1 on the Enemy layer supplies the hit that the
            // weapon receives.
            Assert.True(Physics.Raycast(new Vector3(0, 1, 0), Vector3.forward, out var hit, 20, LayerMask.GetMask("Enemy")));
            // The hit is handed to the weapon directly, without a fired bullet.
            weapon.OnBulletHit(hit, Quaternion.identity, 0);
            // The direct hit does 10.
            Assert.Equal(990.0, Num("land:GetComponent(typeof(B.Health)).health"));
            // A second later half the damage again lands within 1 of the hit, on the target tag only.
            Engine.RunFor(1.1f);
            // A second later, half of 10 lands again, 990 - 5 = 985, while air stays at 1000
            // because tag 1 is not the target tag 2.
            Assert.Equal((985.0, 1000.0), (Num("land:GetComponent(typeof(B.Health)).health"), Num("air:GetComponent(typeof(B.Health)).health")));
            Assert.Empty(errors);
        }

        [Fact]
        public void AnEnemyBombersMinesGoOffUnderFriendsAndByThemselvesEachTimeThePoolBringsThemBack()
        {
            // The bomber is an enemy with the mine weapon. friend uses the enemy1 prefab on side
            // 2, so it is a friend standing at z 8, where the first mine is laid.
            Scene(@"scene.units:StartCheckGameLose() scene.effect('commitsuicide2')
                scene.unit('mine1', { tag = 0, agent = false, behaviour = B.LandmineBehavior })
                scene.unit('bomber', { tag = 2, agent = false, behaviour = B.TowerFireBehavior, weapons = { { class = B.LandmineWeapon, explose = 2 } } })
                bomber = scene.place('bomber', V3(0, 0, -20), 1) bomber:GetComponent(typeof(B.TowerFireBehavior)).isPause = true
                friend = scene.place('enemy1', V3(0, 0, 8), 2) friend:GetComponent(typeof(B.EnemyMeleeBehavior)).isPause = true");
            var weapon = Lua<LandmineWeapon>("bomber.weapons:GetValue(0)");
            // A laid mine is counted while it is listed among the enemies.
            bool MineDown() => UnitMgr.Instance.enemies.Any(u => u.name.StartsWith("mine1"));
            weapon.OnBulletHit(null, new RaycastHit { point = new Vector3(0, 0, 8) }, Quaternion.identity);
            Engine.RunFor(0.2f);
            // Within 0.2 s the mine went off under the friend for 10 and is gone.
            Assert.Equal((990.0, false), (Num("friend:GetComponent(typeof(B.Health)).health"), MineDown()));
            // The pool's mine, laid again where nobody walks, goes off by itself after DiLeiTime.
            weapon.OnBulletHit(null, new RaycastHit { point = new Vector3(0, 0, 30) }, Quaternion.identity);
            Engine.RunFor(0.2f);
            // The mine laid at z 30, where nobody stands, is still down.
            Assert.True(MineDown());
            // The wait is read from the common config, so the test follows the table's DiLeiTime.
            Engine.RunFor((float)Num("CS.table.Config.Instance:GetCommon().DiLeiTime"));
            Assert.False(MineDown());
            Assert.Empty(errors);
        }

        [Fact]
        public void TheCommanderLaserDrawsItsLevelsBeamFromTheMuzzleToItsTarget()
        {
            // All six level beams and hits are registered. The beams and the laser bullet get a
            // ParticleSystemRenderer so that any of them would be found.
            Scene(@"local PSR = typeof(CS.UnityEngine.ParticleSystemRenderer)
                for i = 1, 6 do scene.effect('towerlaser1_' .. i, false, 100):AddComponent(PSR) scene.effect('towerlaserhit1_' .. i, false, 100) end
                scene.effect('laser', false, 100):AddComponent(PSR)
                scene.unit('gun120', { tag = 64, agent = false, behaviour = B.TowerFireBehavior, fields = { specCommander = true },
                    weapons = { { class = B.Weapon120, range = 12, targetTag = 2, fields = { bullet = 'laser' } } } })
                scene.place('gun120', V3.zero, 2)
                scene.place('enemy1', V3(0, 0, 8), 1):GetComponent(typeof(B.EnemyMeleeBehavior)).isPause = true");
            Engine.RunFor(0.5f);
            // Exactly one renderer is active, so only one level's beam is drawn.
            var beam = Assert.Single(UnityEngine.Object.FindObjectsOfType<ParticleSystemRenderer>());
            // The first level's beam starts at the muzzle (0, 1, 0.5), and its length scale comes
            // from the distance to the enemy at z 8.
            Assert.Equal(("towerlaser1_1(Clone)", new Vector3(0, 1, 0.5f), 7f), (beam.name, beam.transform.position, beam.lengthScale));
            Assert.Empty(errors);
        }

        [Fact]
        public void HeroSkillsLandOnTheirTargets()
        {
            // The heroes stand 40 apart on x, each with its own foes. e11 is paused so that its
            // health changes only under the storm.
            Scene(@"scene.heroes() scene.units:StartCheckGameLose() scene.spawner.BattleMode = B.BattleMode.Challenge
                function foe(x, z) return scene.place('enemy1', V3(x, 0, z), 1) end
                function stun(u) return u:GetComponent(typeof(B.BuffMgr)).stun end
                h8, e8 = scene.place('hero8', V3(80, 0, 0), 2), foe(80, 30)
                h10, e10 = scene.place('hero10', V3(120, 0, 0), 2), { foe(120, 2), foe(121, 2) }
                h11, e11 = scene.place('hero11', V3(160, 0, 0), 2), foe(160, 3)
                e11:GetComponent(typeof(B.EnemyMeleeBehavior)).isPause = true");
            // hero10 leaps onto the pair beside it without swinging away toward the map's origin.
            var farthest = 0.0;
            // 35 samples of 0.1 s cover 3.5 s of hero10's movement.
            for (var i = 0; i < 35; i++)
            {
                Engine.RunFor(0.1f);
                farthest = Math.Max(farthest, Math.Abs(Num("h10.transform.position.x") - 120));
            }
            // The distance is passed as the message so a failure shows how far it went.
            Assert.True(farthest < 2, farthest.ToString());
            // hero8's shield is up (3 s to 6 s): 0.3 of a 100 hit goes back to the attacker as damage.
            Lua("scene.agent:DamageTarget(e8.UnitId, h8.UnitId, 100)");
            // With the shield up, 0.3 of 100 comes back: 1000 - 30 = 970.
            Assert.Equal(970.0, Num("e8:GetComponent(typeof(B.Health)).health"), 3);
            // hero11's 3 s storm is over: its damage stops with it.
            var afterStorm = Num("e11:GetComponent(typeof(B.Health)).health");
            Engine.RunFor(2f);
            // Two more seconds change nothing, so the storm's damage stopped with it.
            Assert.Equal(afterStorm, Num("e11:GetComponent(typeof(B.Health)).health"));
            Assert.True(afterStorm < 1000);
            // hero10's shield broke under its two attackers' hits: they are stunned, not the hero.
            Assert.True(Lua<bool>("stun(h10) == 0 and stun(e10[1]) > 0 and stun(e10[2]) > 0"));
            Assert.Empty(errors);
        }

        [Fact]
        public void SummonsJoinTheirSummonersSideAndHero7CountsItsClones()
        {
            // The summoner stands on the enemy side at the origin and the tower at z 8 within its
            // summons' reach; hero7 is far away on x.
            Scene(@"scene.heroes() scene.units:StartCheckGameLose() scene.spawner.BattleMode = B.BattleMode.Challenge
                scene.place('summoner', V3.zero, 1)
                tower = scene.place('tower1101', V3(0, 0, 8), 2) tower:GetComponent(typeof(B.TowerFireBehavior)).isPause = true
                h7 = scene.place('hero7', V3(40, 0, 0), 2)");
            // Four seconds take both summoners past their 3 s summon.
            Engine.RunFor(4f);
            // Both summoned at 3 s: the enemy summoner's two turrets are enemies and shoot the tower;
            // hero7's two clones are counted with it.
            Assert.Equal(2, UnitMgr.Instance.enemies.Count(u => u.name.StartsWith("summon1")));
            Assert.True(Num("tower:GetComponent(typeof(B.Health)).health") < 1000);
            // The count covers hero7 and its two clones.
            Assert.Equal(3, UnitMgr.Instance.FindHero7SummonCount(UnitTeam.Friend).Count);
            // With the artifact a hit on hero7 is shared out: each clone loses its part too.
            var hero7 = Lua<Unit>("h7");
            var clones = UnitMgr.Instance.FindHero7SummonCount(UnitTeam.Friend).Where(u => u != hero7).Select(u => u.GetComponent<Health>()).ToList();
            var before = clones.Select(h => h.health).ToList();
            // The hit on hero7 comes through the agent right after specArtifact is set, so the
            // clones must lose health in the same call.
            Lua("h7:GetComponent(typeof(B.Attr)).specArtifact = true scene.agent:DamageTarget(tower.UnitId, h7.UnitId, 90)");
            Assert.All(clones.Select((h, i) => h.health < before[i]), Assert.True);
            Assert.Empty(errors);
        }
    }
}
