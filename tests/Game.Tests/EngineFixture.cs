using System;
using System.Collections.Generic;
using System.IO;
using DrareRia;
using DrareRia.Package;
using UnityEngine;
using Xunit;

// The engine's state is global, as in the engine: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test starts from an empty scene at time zero.</summary>
    public abstract class EngineTest : IDisposable
    {
        protected EngineTest() => Engine.Reset();
        public virtual void Dispose() => Engine.Reset();
    }

    /// <summary>
    /// A test on a game folder, started as the player starts it. The package root (a new folder
    /// with an empty Lua/main.lua, or the one given), persistent data and the error log are the
    /// test's own.
    /// </summary>
    public abstract class GameTest : EngineTest
    {
        public static readonly string Example = Path.Combine(FindRepo(), "example");
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        protected readonly List<string> errors = new List<string>();
        readonly string oldRoot = PackageLoader.Root, oldData = Application.persistentDataPath;

        protected GameTest(string root = null)
        {
            Write("Lua/main.lua", "");
            PackageLoader.Root = root ?? folder;
            Application.persistentDataPath = Path.Combine(folder, "persistent");
            Application.logMessageReceived += OnLog;
        }

        void OnLog(string text, string stack, LogType type)
        {
            if (type == LogType.Error || type == LogType.Exception) errors.Add(text);
        }

        public override void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            PackageLoader.Root = oldRoot;
            Application.persistentDataPath = oldData;
            PackageConfig.AppStore = "";
            base.Dispose();
            Directory.Delete(folder, true);
        }

        static string FindRepo()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Game.sln"))) dir = dir.Parent;
            return dir.FullName;
        }

        protected void Write(string relativePath, string text)
        {
            var path = Path.Combine(folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>What the player does: the boot object with its entry module, then the first frame.</summary>
        protected static void Boot(string entry = "main")
        {
            var boot = new GameObject("GameApp");
            boot.SetActive(false);
            boot.AddComponent<GameApp>().Entry = entry;
            boot.SetActive(true);
            Engine.Step();
        }

        protected static object Eval(string expression) => LuaManager.Instance.LuaEnv.DoString("return " + expression)[0];

        protected static object[] Lua(string code) => LuaManager.Instance.LuaEnv.DoString(code);
    }
}
