using System;
using System.IO;
using DrareRia;
using Newtonsoft.Json;
using SmllGame;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The mini games and the map editor, each started by its Lua module in the example game.</summary>
    public class MiniGameTests : GameTest
    {
        public MiniGameTests() : base(Example) { }

        /// <summary>What the player does with the module as entry, until the module quits.</summary>
        static void Play(string module, int frames)
        {
            Boot(module);
            Engine.Run(frames);
            Assert.True(Engine.QuitRequested, module + " did not finish");
        }

        [Fact]
        public void BrickBreakerPlaysTwoRounds()
        {
            Play("minigames.brick", 1500);
            // The first ball takes the AddBall (37) and AddAttack (29) buffs, then breaks the 2-count brick (21) in one hit;
            // the extra ball leaves in a random direction.
            Assert.Equal(2L, Eval("brick.line"));
            Assert.Equal(true, Eval("brick.volleys[1].ok and brick.volleys[2].ok"));
            var events = (string)Eval("table.concat(brick.events, ',')");
            Assert.StartsWith("BallNumAdd,DestoryItem 37,DestoryItem 29,", events);
            Assert.Contains("DestoryItem 21,", events);
            Assert.Equal(2L, Eval("brick.volleys[2].balls"));
            Assert.Equal(2L, Eval("brick.rounds"));
            Assert.True((long)Eval("brick.white") >= 1);
            var mgr = BattleBrick.BattleBrickMgr.Instance;
            Assert.Equal(2, mgr.Attack);
            Assert.True(mgr.GetScore() >= 2);
            var dropX = Convert.ToSingle(Eval("brick.dropX"));
            Assert.NotEqual(0f, dropX);
            Assert.Equal(-3f, mgr.m_towerParent.position.y, 3);
        }

        [Fact]
        public void BrickBreakerRestartsAndSkipsMidVolley()
        {
            Boot("minigames.brick");
            Lua("brick.quit = false");
            var mgr = BattleBrick.BattleBrickMgr.Instance;
            var start = mgr.m_towerParent.position;
            // Restarted while the first volley is launching: the new game waits for its own shot.
            mgr.RestartGame(1);
            Engine.RunFor(0.3f);
            Assert.Equal(0L, Eval("brick.rounds"));
            Assert.Equal(1, mgr.GameState);   // Ready
            // Skipped before any ball lands: the round ends with the turret where it stands.
            var screen = mgr.m_battleCamera.WorldToScreenPoint(new Vector3(0.5f, 4.5f));
            mgr.SetFinger(screen);
            Assert.True(mgr.ShotBall(screen));
            mgr.JumpGame();
            Engine.Run(2);
            Assert.Equal(1L, Eval("brick.rounds"));
            Assert.Equal(start, mgr.m_towerParent.position);
        }

        [Fact]
        public void SmallGameAimsAndItsBulletsRemoveTheUnits()
        {
            Play("minigames.small1", 3000);
            Assert.Equal("(0.00, -8.00),(5.50, -5.80),(-5.50, -1.40),(5.50, 3.00)", Eval("table.concat(small1.line, ',')"));
            Assert.Equal(5L, Eval("#small1.hits"));
            Assert.Equal(0L, Eval("#small1.heroDamage"));
            Assert.Equal(0L, Eval("small1.alive"));
            // ResetAllRes, with one more unit out: a second later no unit is out and no bullet flies.
            Assert.Equal("0,0", Eval("table.concat(small1.left, ',')"));
        }

        [Fact]
        public void AUnitAtTheEndOfThePathDamagesTheHero()
        {
            var root = new GameObject("SmallGame1");
            root.SetActive(false);
            var mgr = root.AddComponent<SmallGame_1Mgr>();
            var enemy = new GameObject("Enemy1");
            enemy.AddComponent<SG1Unit>().m_damage = 3;
            AddressableAssetsRegister(enemy);
            mgr.m_resPool = new[] { new SGPoolTag { name = "Enemy1", obj = enemy } };
            mgr.m_resParent = new GameObject("Res").transform;
            mgr.m_spawnParent = new GameObject("Spawn").transform;
            mgr.m_lineRender = new GameObject("Line").AddComponent<LineRenderer>();
            mgr.m_paths = new[] { Point(1, 0), Point(2, 0) };
            root.SetActive(true);
            mgr.Init();
            (int id, int damage) heroHit = default;
            mgr.SetCallBack((id, d) => { }, (id, d) => heroHit = (id, d));

            var unit = mgr.LoadEnemy("Enemy1", 7);
            Engine.RunFor(0.5f);
            Assert.True(unit.activeSelf);
            Engine.RunFor(1.5f);
            Assert.Equal((7, 3), heroHit);
            Assert.False(unit.activeSelf);
            Assert.Same(unit, mgr.LoadObj("Enemy1"));   // back in its pool
        }

        static void AddressableAssetsRegister(GameObject go) => UnityEngine.AddressableAssets.Addressables.Register(go.name, go);

        static SG1PathPoint Point(float x, float z)
        {
            var go = new GameObject("Path");
            go.transform.position = new Vector3(x, 0, z);
            return go.AddComponent<SG1PathPoint>();
        }

        [Fact]
        public void MapEditorEditsSavesExportsAndLoads()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            Application.persistentDataPath = dir;
            MapEditor.save_levels = new MapEditorSavedLevel();
            MapEditor.save_enemys = new MapEditorSavedEnemy();
            try
            {
                Play("minigames.mapeditor", 100);
                // Three enemies added, the third re-numbered then deleted; in level 1 a third wave
                // re-numbered then deleted; level 1 pasted into level 2.
                var enemies = JsonConvert.DeserializeObject<MapEditorSavedEnemy>(File.ReadAllText(Path.Combine(dir, "enemy.bin")));
                Assert.Equal(new[] { "Goblin", "Orc" }, enemies.enemys.ConvertAll(e => e.name));
                var levels = JsonConvert.DeserializeObject<MapEditorSavedLevel>(File.ReadAllText(Path.Combine(dir, "mapeditor.bin")));
                Assert.Equal(2, levels.maxId);
                Assert.Equal(new[] { 2, 2 }, levels.levels.ConvertAll(l => l.waves.Count));
                Assert.Equal(2.5f, levels.levels[1].waves[1].timeS);
                Assert.Equal("总战力152", Eval("mapeditor.total"));
                Assert.Equal("总战力152", Eval("mapeditor.pastedTotal"));
                Assert.Equal(" 152", Eval("mapeditor.levelPower"));
                Assert.Equal("113\t1;5;1;9.80;2;2;4;2.5;6.88;0\n4\t1;5;1;9.80;2;2;4;2.5;6.88;0\n", File.ReadAllText(Path.Combine(dir, "excel.txt")));
                Assert.Equal(2L, Eval("mapeditor.reloaded.levels"));
                Assert.Equal(2L, Eval("mapeditor.reloaded.enemies"));

                // Level 1 pasted again into level 2, which now has its wave numbers, then level 2 into itself.
                var waves = MapEditorWaves.UI;
                var level2 = MapEditor.save_levels.levels[1];
                waves.gameObject.SetActive(true);
                waves.Init(level2);
                waves.bt_pase.onClick.Invoke();
                MapEditor.copy_level = level2;
                waves.bt_pase.onClick.Invoke();
                Engine.Step();
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, level2.waves.ConvertAll(w => w.wave));
                var list = waves.wave_ui.transform.parent;
                int rows = 0;
                for (int i = 0; i < list.childCount; i++) if (list.GetChild(i).gameObject.activeSelf) rows++;
                Assert.Equal(8, rows);
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
