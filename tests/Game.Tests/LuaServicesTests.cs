/*
 * Runs a Lua main module in a fresh game folder and checks the results by evaluating Lua globals.
 * The socket test starts a LocalGameServer on port 0 and a NetworkManager whose LuaDispatch
 * records each callback as an event string. Socket work happens on other threads, so FramesUntil
 * steps frames in real time until a condition holds or five seconds pass. The OSS test points
 * OssClient.LocalRoot into the test folder and goes through bucket creation, put, prefix listing,
 * get, delete and the error for a missing key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using DrareRia;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Services started from the game's Lua: sockets through NetworkManager, objects through OssClient.</summary>
    public class LuaServicesTests : GameTest
    {
        /// <summary>
        /// Read when the test object is built, so Dispose can put it back.
        /// </summary>
        readonly string oldOss = Aliyun.OSS.OssClient.LocalRoot;

        public override void Dispose()
        {
            // Restored before base.Dispose, which deletes the folder that LocalRoot pointed into.
            Aliyun.OSS.OssClient.LocalRoot = oldOss;
            base.Dispose();
        }

        void Start(string main)
        {
            // Overwrites the empty main.lua written by GameTest's constructor; Boot then starts it
            // as module "main".
            Write("Lua/main.lua", main);
            Boot();
        }

        /// <summary>Runs frames until the Lua expression is true (the socket threads answer in real time).</summary>
        static void FramesUntil(string expression)
        {
            var clock = Stopwatch.StartNew();
            // Eval returns a boxed object; comparing with Equals keeps waiting on nil or any
            // non-true value.
            while (!Equals(Eval(expression), true))
            {
                // A five second limit in wall-clock time, not engine time.
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(5), "timed out waiting for " + expression);
                Engine.Step();
                // The sleep gives the socket threads time to deliver before the next frame.
                System.Threading.Thread.Sleep(5);
            }
        }

        [Fact]
        public void NetworkManagerHandsSocketEventsToLua()
        {
            Start(@"
                events = {}
                server = CS.GameServer.LocalGameServer(0)
                net = CS.UnityEngine.GameObject('network'):AddComponent(typeof(CS.DrareRia.NetworkManager))
                net.LuaDispatch = function(...)
                    local v = ...
                    if select('#', ...) == 0 then table.insert(events, 'reuse failed')
                    elseif type(v) == 'boolean' then table.insert(events, v and 'connected' or 'disconnected')
                    else table.insert(events, 'data ' .. v) end
                end
                -- Connect takes the port as a short: a free port above 32767 goes as its signed value
                -- (what the generated wrapper's cast gives), which the transport reads back unsigned.
                local port = server.Port > 32767 and server.Port - 65536 or server.Port
                connected = net:Connect('127.0.0.1', port)
                function has(e) for _, x in ipairs(events) do if x == e then return true end end return false end");
            // Checked first so that a failing main module shows its logged errors instead of a
            // bare mismatch.
            Assert.True(errors.Count == 0, string.Join("\n", errors));
            Assert.Equal(true, Eval("connected"));
            FramesUntil("has('connected')");
            // Reconnect produces the no-argument dispatch recorded as "reuse failed", and the sent
            // text returns as "data hello".
            Lua("net:Reconnect() net:Send('hello')");
            FramesUntil("has('data hello')");
            // Closing the server's side reaches Lua as a false dispatch, recorded as
            // "disconnected".
            Lua("server:DropClients()");
            FramesUntil("has('disconnected')");
            Assert.Equal("connected,reuse failed,data hello,disconnected", Eval("table.concat(events, ',')"));
            Assert.Equal("hello", Eval("server.Received"));

            // A port where nothing listens: the refusal comes back as a disconnect.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // The port the OS assigned to the probe; the probe stops at once, so nothing is left
            // listening there.
            int closedPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The events are cleared and the server disposed first; the port is cast to short to
            // match Connect's parameter, as in the Lua above.
            Lua($"events = {{}} server:Dispose() net:Connect('127.0.0.1', {(short)closedPort})");
            FramesUntil("#events > 0");
            Assert.Equal("disconnected", Eval("table.concat(events, ',')"));
        }

        [Fact]
        public void LuaKeepsObjectsThroughTheOssClient()
        {
            // Inside the test folder, so the stored objects are deleted with it.
            Aliyun.OSS.OssClient.LocalRoot = Path.Combine(folder, "oss");
            Start(@"
                local client = CS.Aliyun.OSS.OssClient('oss-cn-local.example', 'key id', 'secret')
                client:CreateBucket('game-saves')
                local bytes = CS.System.Text.Encoding.UTF8:GetBytes('{""level"":3}')
                etag = client:PutObject('game-saves', 'slot/1.json', CS.System.IO.MemoryStream(bytes)).ETag
                client:PutObject('game-saves', 'other.txt', CS.System.IO.MemoryStream(bytes))
                keys = {}
                local e = client:ListObjects('game-saves', 'slot/').ObjectSummaries:GetEnumerator()
                while e:MoveNext() do table.insert(keys, e.Current.Key .. ' ' .. e.Current.Size) end
                local object = client:GetObject('game-saves', 'slot/1.json')
                text = CS.System.IO.StreamReader(object.Content):ReadToEnd()
                client:DeleteObject('game-saves', 'slot/1.json')
                exists = client:DoesObjectExist('game-saves', 'slot/1.json')
                missingOk, missing = pcall(function() return client:GetObject('game-saves', 'slot/1.json') end)");
            Assert.Empty(errors);
            // Only the key under the "slot/" prefix is listed; its size is the 11 bytes of
            // {"level":3}.
            Assert.Equal("slot/1.json 11", Eval("table.concat(keys, ',')"));
            Assert.Equal("{\"level\":3}", Eval("text"));
            // The ETag is 32 characters long.
            Assert.Equal(32, ((string)Eval("etag")).Length);
            Assert.Equal(false, Eval("exists"));
            Assert.Equal(false, Eval("missingOk"));
            // pcall returns false and the error text names NoSuchKey, because the object was
            // deleted above.
            Assert.Contains("NoSuchKey", Eval("tostring(missing)").ToString());
        }
    }
}
