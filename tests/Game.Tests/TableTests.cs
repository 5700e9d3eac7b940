/*
 * Reads table.Config from the example package and from damaged copies of its Data/Config.bin. Load
 * clears the private cached instance by reflection and points PackageLoader.Root at the given
 * folder, so the Instance getter reads the file again. Its finally block restores the root and
 * clears the cache again, so no other test sees this instance. The first test reads rows by id,
 * and a missing id returns null. The second test expects an ArgumentNullException when no file
 * exists. For a copy with one byte changed, it expects a null instance and the log "combin file
 * crack!".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DrareRia.Package;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>table.Config over the example game's Data/Config.bin.</summary>
    public class TableTests : EngineTest
    {
        /// <summary>Config.Instance read afresh from the package root given.</summary>
        static table.Config Load(string root)
        {
            // The getter caches its result in this static field, which is why it is reset before
            // and after each read.
            var field = typeof(table.Config).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
            var saved = PackageLoader.Root;
            field.SetValue(null, null);
            PackageLoader.Root = root;
            // The finally block runs after Instance has returned or thrown, so the failure cases
            // below still restore the root.
            try { return table.Config.Instance; }
            finally { PackageLoader.Root = saved; field.SetValue(null, null); }
        }

        [Fact]
        public void TheExampleTablesAnswerById()
        {
            // The example package holds the Config.bin these ids are looked up in.
            var config = Load(GameTest.Example);
            Assert.Equal(new List<float> { 1, 3, 0, 2, 0 }, config.GetEnemyGroupById(101).Troops);
            var enemy = config.GetEnemyById(1);
            Assert.Equal(("enemy1", 100f, 10f), (enemy.Model, enemy.Hp, enemy.Atk));
            Assert.Equal(10f, config.GetRegionById(1).L1Gold[0]);
            Assert.Equal("tower1101", config.GetTowerInById(1101).Model);
            Assert.Equal(1000f, config.GetTowerInLevelByLevel(1).HP_1101);
            Assert.Equal(50f, config.GetTowerInLevelByLevel(1).Soldier_HP_1);
            Assert.Equal("soldier1", config.GetSoldierById(1).Model);
            Assert.Equal(100, config.GetCommon().EffectLimit[3]);
            Assert.Equal(1.5f, config.GetCommon().Crit);
            Assert.Null(config.GetEnemyById(2));
        }

        [Fact]
        public void AMissingOrDamagedFileIsRefused()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            var logs = new List<string>();
            Application.LogCallback log = (text, stack, type) => logs.Add(text);
            Application.logMessageReceived += log;
            try
            {
                // The new folder has no Data/Config.bin at all.
                Assert.Throws<ArgumentNullException>(() => Load(dir));

                var bytes = File.ReadAllBytes(Path.Combine(GameTest.Example, "Data/Config.bin"));
                Directory.CreateDirectory(Path.Combine(dir, "Data"));
                foreach (var at in new[] { 4, bytes.Length - 1 })   // the "TT" mark, the last byte of the body
                {
                    var copy = (byte[])bytes.Clone();
                    // XOR with a non-zero value always changes the byte, so each copy differs from
                    // the original in exactly one place.
                    copy[at] ^= 0x5a;
                    File.WriteAllBytes(Path.Combine(dir, "Data/Config.bin"), copy);
                    // Clearing per pass ties the expected log line to this copy alone.
                    logs.Clear();
                    Assert.Null(Load(dir));
                    Assert.Contains("combin file crack!", logs);
                }
            }
            finally
            {
                Application.logMessageReceived -= log;
                Directory.Delete(dir, true);
            }
        }
    }
}
