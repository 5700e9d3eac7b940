/*
 * Tests of the Lua host, each in a fresh package folder from GameTest. Start boots the player's
 * GameApp object and hands back the LuaEnv that LuaManager created, and each test writes its Lua
 * files before calling it. The tests then drive frames with Engine and read Lua globals back
 * through Eval. They cover the entry module, the loader chain, LuaBehaviour's lifecycle callbacks,
 * calls from Lua into C#, and LuaManager.Reset with its collection tick.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DrareRia;
using UnityEngine;
using XLua;
using Xunit;

namespace Game.Tests
{
    /// <summary>The Lua host as the start creates it: GameApp, LuaManager, the loaders, LuaBehaviour.</summary>
    public class LuaTests : GameTest
    {
        /// <summary>What the player does, then the Lua environment that the start made.</summary>
        static LuaEnv Start(string entry = "main")
        {
            // Boot steps one frame after activating GameApp, so the entry module has already run
            // when the environment is returned.
            Boot(entry);
            return LuaManager.Instance.LuaEnv;
        }

        [Fact]
        public void TheStartRunsTheEntryModuleAndReportsAMissingOne()
        {
            Write("Lua/game/start.lua", "started = CS.UnityEngine.GameObject('started')");
            Start("game.start");
            Assert.NotNull(GameObject.Find("started"));
            Assert.Empty(errors);

            // Engine.Reset empties the scene, so the second Start builds a new GameApp; the errors
            // list is kept, and the missing module must add an error naming it.
            Engine.Reset();
            Start("absent");
            Assert.Contains(errors, e => e.Contains("absent"));
            // The extra frame shows the frame loop still advances after the entry module failed to
            // load.
            Engine.Step();
            Assert.True(Time.frameCount > 1);
        }

        [Fact]
        public void ModulesAreFoundThroughTheLoadersInTheOrderAdded()
        {
            Write("Lua/main.lua", "");
            Write("first/shared.lua", "return 'raw first'");
            Write("second/shared.lua", "return 'raw second'");
            Write("second/only.lua", "return 'raw only'");
            Write("Lua/pak/mod.lua", "return 'from the package'");
            Start();
            // The raw loader is added after the start, so it only serves later requires;
            // shared.lua exists under both paths, and the first path added wins.
            var raw = new LuaRawLoader();
            raw.AddSearchPath(Path.Combine(folder, "first"));
            raw.AddSearchPath(Path.Combine(folder, "second"));
            LuaManager.Instance.AddLoader(raw);

            Assert.Equal("raw first", Eval("require 'shared'"));
            Assert.Equal("raw only", Eval("require 'only'"));
            // The dotted name is looked up as Lua/pak/mod.lua by the package's own loader, which
            // the raw loader does not shadow.
            Assert.Equal("from the package", Eval("require 'pak.mod'"));
            Assert.Equal("return 'raw only'", System.Text.Encoding.UTF8.GetString(LuaManager.Instance.SearchFile("only.lua")));
            // SearchFile finds only.lua through the raw paths, but no loader has a bare mod.lua,
            // so it returns null.
            Assert.Null(LuaManager.Instance.SearchFile("mod.lua"));
        }

        [Fact]
        public void LuaBehaviourRunsItsInstanceThroughTheObjectsLife()
        {
            Write("Lua/main.lua", "calls = {}");
            Write("Lua/ui/panel.lua", @"
                return function()
                    local self = {}
                    function self:Initialize(view, args)
                        table.insert(calls, 'init ' .. view.gameObject.name .. ' ' .. args.n)
                        local behaviour = view.behaviour
                        behaviour:RegisterCallback('Update', function() table.insert(calls, 'update') end)
                        behaviour:RegisterCallback('OnDisable', function() table.insert(calls, 'disable') behaviour:RemoveCallback('LateUpdate') end)
                        behaviour:RegisterCallback('OnEnable', function() table.insert(calls, 'enable')
                            behaviour:RegisterCallback('LateUpdate', function() table.insert(calls, 'late') end) end)
                        behaviour:RegisterCallback('OnDestroy', function() table.insert(calls, 'destroy') end)
                    end
                    return self
                end");
            Start();
            var panel = new GameObject("panel");
            // Keeping the panel inactive lets Script and Args be set before the component's first
            // enable.
            panel.SetActive(false);
            var behaviour = panel.AddComponent<LuaBehaviour>();
            behaviour.Script = "ui.panel";
            behaviour.Args = "{ n = 5 }";
            panel.SetActive(true);
            // The expected trace starts with init then enable: the OnEnable callback registered
            // inside Initialize fires on that same activation, and each of the two frames gives
            // update then late.
            Engine.Run(2);
            panel.SetActive(false);
            Engine.Step();
            panel.SetActive(true);
            Engine.Step();
            // Destroy takes effect at the end of the frame, after that frame's update.
            UnityEngine.Object.Destroy(panel);
            // This frame still runs update and late, then disable and destroy, giving the final
            // fourteen entries.
            Engine.Step();
            Assert.Equal("init panel 5,enable,update,late,update,late,disable,enable,update,late,update,late,disable,destroy", Eval("table.concat(calls, ',')"));
        }

        [Fact]
        public void LuaCallsWrappedAndReflectedTypesAndCatchesTheirErrors()
        {
            Write("Lua/main.lua", @"
                level = CS.DrareRia.LogLevel.Warn
                local go = CS.UnityEngine.GameObject('lua object')
                local camera = go:AddComponent(typeof(CS.UnityEngine.Camera))
                camera.fieldOfView = 45
                go.transform.position = CS.UnityEngine.Vector3(1, 2, 3)
                ticks = 0
                CS.DrareRia.UpdateManager.Instance:OnUpdate('+', function() ticks = ticks + 1 end)
                ok, err = pcall(function() return go.transform:GetChild(3) end)
                local units = go:AddComponent(typeof(CS.Battle.UnitMgr))
                enemies = units.enemies.Count
                wrongOk, wrongErr = pcall(function() return units:FindUnit('no such arguments') end)
                after = 'still running'");
            // ticks ends at 3: the boot frame in which main.lua registered the counter, plus the
            // two frames of Run.
            Start();
            Engine.Run(2);
            Assert.Equal(LogLevel.Warn, Eval("level"));
            var go = GameObject.Find("lua object");
            Assert.Equal(45f, go.GetComponent<Camera>().fieldOfView);
            Assert.Equal(new Vector3(1, 2, 3), go.transform.position);
            Assert.Equal(3L, Convert.ToInt64(Eval("ticks")));
            // Both pcalls must fail with an error naming the C# cause, and 'after' shows the
            // script kept running past them.
            Assert.Equal(false, Eval("ok"));
            Assert.Contains("ArgumentOutOfRange", Eval("tostring(err)").ToString());
            Assert.Equal(0L, Convert.ToInt64(Eval("enemies")));
            Assert.Equal(false, Eval("wrongOk"));
            Assert.Contains("FindUnit", Eval("tostring(wrongErr)").ToString());
            Assert.Equal("still running", Eval("after"));
        }

        /// <summary>
        /// NoInlining keeps the LuaTable reference inside this call, so nothing on the test's stack
        /// holds it once the call returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DropTable(LuaEnv env) => Assert.IsType<LuaTable>(env.DoString("local t = {} weak[1] = t return t")[0]);

        [Fact]
        public void ResetReplacesTheEnvironmentAndKeepsCollecting()
        {
            Write("Lua/main.lua", "marker = 1");
            var first = Start();
            // After Reset the environment is a new object, not Ready, and main.lua's globals are
            // gone.
            LuaManager.Instance.Reset();
            var second = LuaManager.Instance.LuaEnv;
            Assert.NotSame(first, second);
            Assert.False(LuaManager.Instance.Ready);
            Assert.Null(Eval("marker"));

            // A table that C# let go of without Dispose is freed by the collection tick, every 5 s.
            second.DoString("weak = setmetatable({}, { __mode = 'v' })");
            DropTable(second);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            second.DoString("collectgarbage()");
            // Even after C# finalizers ran, the table stays reachable from Lua until the
            // collection tick frees the released reference.
            Assert.Equal(true, Eval("weak[1] ~= nil"));
            // Six seconds pass the 5 s tick once, so the next collectgarbage clears the weak
            // entry.
            Engine.RunFor(6f);
            second.DoString("collectgarbage()");
            Assert.Equal(false, Eval("weak[1] ~= nil"));
        }
    }
}
