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
    public class BattleTests : EngineTest
    {
        static readonly string Example = Path.Combine(FindRepo(), "example");
        readonly string oldRoot = DrareRia.Package.PackageLoader.Root;
        readonly List<string> errors = new List<string>();

        static string FindRepo()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Game.sln"))) dir = dir.Parent;
            return dir.FullName;
        }

        public BattleTests()
        {
            DrareRia.Package.PackageLoader.Root = Example;
            Barrack.ClearAllSoldiers();
            Timer.StopAll();
            Application.logMessageReceived += OnLog;
        }

        void OnLog(string text, string stack, LogType type)
        {
            if (type == LogType.Error || type == LogType.Exception) errors.Add(text);
        }

        public override void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            DrareRia.Package.PackageLoader.Root = oldRoot;
            base.Dispose();
        }

        /// <summary>Boots GameApp on the example with the entry module and runs its first frame.</summary>
        static void Boot(string entry)
        {
            var boot = new GameObject("GameApp");
            boot.SetActive(false);
            boot.AddComponent<GameApp>().Entry = entry;
            boot.SetActive(true);
            Engine.Step();
        }

        /// <summary>The scene built by Lua (as `scene`), its objects started.</summary>
        static void Scene(string more = "")
        {
            Boot("battle.scene");
            Lua("scene = require('battle.scene').build() B = CS.Battle V3 = CS.UnityEngine.Vector3");
            Engine.Step();
            Lua(more);
        }

        static object Lua(string code) => LuaManager.Instance.LuaEnv.DoString(code).FirstOrDefault();
        static T Lua<T>(string expression) => (T)Lua("return " + expression);
        static double Num(string expression) => Convert.ToDouble(Lua("return " + expression));

        [Fact]
        public void TheBattleEntryRunsAWaveToItsWin()
        {
            Boot("battle");
            Engine.Run(3000);
            Assert.True(Engine.QuitRequested);
            Assert.Empty(errors);
            Assert.Empty(UnitMgr.Instance.enemies);
            // Three grunts of 100 hp, 40 a shot: each of the main tower's nine shots is tallied
            // under its id times 100 (the first hit was once kept as 0).
            Assert.Equal(9 * 40f, BattleAgent.Instance.friendDamages[1100]);
        }

        [Fact]
        public void TheSpawnerSpawnsEachGroupAtItsIntervalScaledAndStartsTheWinCheck()
        {
            Scene("over = nil scene.agent:GameOverEvent('+', function(w) over = w end) " +
                  "scene.spawner:StartSpawn(B.BattleMode.Challenge, 1, 1) scene.spawner:SetEnemyReduceValue(0.5, 0.5, 0.2, 0)");
            Engine.RunFor(0.1f);
            var enemy = Assert.Single(UnitMgr.Instance.enemies);
            Assert.Equal((50.0, 40.0, 5f), (enemy.GetComponent<Health>().maxHealth, Math.Round(enemy.GetComponent<Health>().health, 3), enemy.GetComponent<Attr>().damage));
            Assert.Equal(10f / 30, enemy.GetComponent<DropItem>().gold, 4);
            Engine.RunFor(2f);
            Assert.Equal(2, UnitMgr.Instance.enemies.Count);
            Lua("scene.units:KillAllEnemies()");   // stops the wave, and with it the win check
            Engine.RunFor(3f);
            Assert.Empty(UnitMgr.Instance.enemies);
            Assert.Null(Lua("return over"));
            Lua("scene.spawner:StartSpawn(B.BattleMode.Challenge, 1, 1)");
            Engine.RunFor(4.5f);
            Assert.Equal(3, UnitMgr.Instance.enemies.Count);
            Lua("for i = scene.units.enemies.Count - 1, 0, -1 do scene.units:RemoveEnemy(scene.units.enemies[i].gameObject) end");
            Engine.Step();
            Assert.Equal(true, Lua("return over"));
            Assert.Empty(errors);
        }

        [Fact]
        public void UnitMgrFindsByTeamTagAndRuleAndTheLastTowerLoses()
        {
            Scene(@"over = nil scene.agent:GameOverEvent('+', function(w) over = w end)
                tower = scene.place('tower1101', V3.zero, 2) tower:GetComponent(typeof(B.TowerFireBehavior)).isPause = true
                land = scene.place('enemy1', V3(0, 0, 6), 1) far = scene.place('enemy1', V3(0, 0, 9), 1)
                air = scene.place('enemy1', V3(0, 0, 8), 1) air.unitTag = 1
                hidden = scene.place('enemy1', V3(0, 0, 2), 1) hidden.unitTag = 2 + 4
                function find(rule, tag) local u = scene.units:FindUnit(B.UnitTeam.Enemy, tag or 3, rule, 10, V3.zero) return u and u.unit end");
            Assert.True(Lua<bool>("find(B.TargetRule.Nearest) == land"));
            Assert.True(Lua<bool>("find(B.TargetRule.Farthest) == far"));
            Assert.True(Lua<bool>("find(B.TargetRule.AirFirst) == air"));
            Assert.True(Lua<bool>("find(B.TargetRule.Nearest, 1) == air"));
            Assert.True(Lua<bool>("scene.units:FindUnit(B.UnitTeam.Friend, 64, B.TargetRule.Nearest, 5, V3.zero).unit == tower"));
            Assert.Equal(2.0, Num("scene.units:FindUnits(B.UnitTeam.Enemy, 2, B.TargetRule.Nearest, 9.5, V3.zero).Count"));
            Lua("scene.units:RemoveEnemy(land.gameObject)");
            Assert.True(Lua<bool>("find(B.TargetRule.Nearest, 2) == far"));
            Lua("scene.units:StartCheckGameLose() scene.units:RemoveFriend(tower.gameObject)");
            Engine.Step();
            Assert.Equal(false, Lua("return over"));
            Assert.Empty(errors);
        }
    }
}
