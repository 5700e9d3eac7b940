/*
 * Exposes Battle.Buff to Lua through xLua. __Register builds the method, getter and setter tables
 * for the type and installs __CreateInstance as the Lua-side constructor. Each callback then runs
 * when Lua calls a method or reads or writes a field. Every callback follows the same path: find
 * the ObjectTranslator for the Lua state, take the Buff from stack slot 1, read any further
 * arguments from slot 2 onward, act on the C# object, and push any results back. A C# exception is
 * caught and re-raised as a Lua error carrying the exception text, so the failure surfaces in the
 * calling Lua script.
 */
using System;
using XLua;
using RealStatePtr = System.IntPtr;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;

    /// <summary>
    /// BUFF数据容器
    /// </summary>
    public class BattleBuffWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Battle.Buff);
            // The counts 0, 4, 10 and 10 match what is registered below: no metamethods, four
            // methods (Create, Destroy, Stack, Init), ten getters and ten setters. Adding or
            // removing a registration means changing these numbers with it.
            Utils.BeginObjectRegister(type, L, translator, 0, 4, 10, 10, -1);

            // Index -3 is the method table, and -2 and -1 below are the getter and setter tables,
            // so a name such as "buffArgs" can appear in both of the latter with separate
            // callbacks.
            Utils.RegisterFunc(L, -3, "Create", _m_Create);
            Utils.RegisterFunc(L, -3, "Destroy", _m_Destroy);
            Utils.RegisterFunc(L, -3, "Stack", _m_Stack);
            Utils.RegisterFunc(L, -3, "Init", _m_Init);

            // Each getter reads the field from the C# object at the moment Lua accesses it, so
            // changes made on the C# side show up in Lua without any refresh step.
            Utils.RegisterFunc(L, -2, "buffArgs", _g_get_buffArgs);
            Utils.RegisterFunc(L, -2, "OnCreate", _g_get_OnCreate);
            Utils.RegisterFunc(L, -2, "OnDestroy", _g_get_OnDestroy);
            Utils.RegisterFunc(L, -2, "OnTimer", _g_get_OnTimer);
            Utils.RegisterFunc(L, -2, "endTime", _g_get_endTime);
            Utils.RegisterFunc(L, -2, "endCoroutine", _g_get_endCoroutine);
            Utils.RegisterFunc(L, -2, "caster", _g_get_caster);
            Utils.RegisterFunc(L, -2, "buffMgr", _g_get_buffMgr);
            Utils.RegisterFunc(L, -2, "isDead", _g_get_isDead);
            Utils.RegisterFunc(L, -2, "stack", _g_get_stack);

            // Setters convert the Lua value and assign it directly to the field, with no range or
            // consistency check in this wrapper.
            Utils.RegisterFunc(L, -1, "buffArgs", _s_set_buffArgs);
            Utils.RegisterFunc(L, -1, "OnCreate", _s_set_OnCreate);
            Utils.RegisterFunc(L, -1, "OnDestroy", _s_set_OnDestroy);
            Utils.RegisterFunc(L, -1, "OnTimer", _s_set_OnTimer);
            Utils.RegisterFunc(L, -1, "endTime", _s_set_endTime);
            Utils.RegisterFunc(L, -1, "endCoroutine", _s_set_endCoroutine);
            Utils.RegisterFunc(L, -1, "caster", _s_set_caster);
            Utils.RegisterFunc(L, -1, "buffMgr", _s_set_buffMgr);
            Utils.RegisterFunc(L, -1, "isDead", _s_set_isDead);
            Utils.RegisterFunc(L, -1, "stack", _s_set_stack);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // Installs __CreateInstance as the constructor used when Lua calls Battle.Buff(). The
            // trailing zeros mean no static getters or setters are exposed.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// When called as Battle.Buff(), the class table is the only value on the stack, so gettop
        /// is 1 and a new Buff is pushed as the single result. Battle.Buff(x) gives a top of 2,
        /// skips the branch and ends in the "invalid arguments" error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Battle.Buff result = new Battle.Buff();
                    translator.Push(L, result);
                    return 1;
                }
            }
            catch (Exception e)
            {
                // Turning the exception into a luaL_error call keeps the C# exception from leaving
                // the native callback. luaL_error raises the Lua error itself, so its return value
                // only satisfies the int signature.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.Buff constructor!");
        }

        /// <summary>
        /// 创建BUFF
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Create(RealStatePtr L)
        {
            // Slot 1 holds the receiver of a colon call such as buff:Create(). If that slot does
            // not resolve to a Buff, the cast or the method call throws, and the catch reports it
            // as a Lua error.
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                self.Create();
                // Returning 0 tells Lua the call produced no results, so buff:Create() evaluates
                // to nil.
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Same shape as Create: the Buff in slot 1 receives Destroy, and nothing is returned to
        /// Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Destroy(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                self.Destroy();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Calls Stack on the Buff in slot 1 and returns no values; Lua reads the current count
        /// afterwards through the stack getter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Stack(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                self.Stack();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// 初始化BUFF并创建BUFF实例
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                // Arguments follow the receiver in order, so buff:Init(mgr, args, casterId) puts
                // mgr at 2, args at 3 and casterId at 4. Each slot is converted to the type
                // expected in that position, so the Lua call must keep this order.
                Battle.BuffMgr buffMgr = (Battle.BuffMgr)translator.GetObject(L, 2, typeof(Battle.BuffMgr));
                Battle.BuffArgs buffArgs = (Battle.BuffArgs)translator.GetObject(L, 3, typeof(Battle.BuffArgs));
                Battle.UnitId casterId = (Battle.UnitId)translator.GetObject(L, 4, typeof(Battle.UnitId));
                self.Init(buffMgr, buffArgs, casterId);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Getters receive the Buff in slot 1 and return 1, so Lua gets exactly the one value
        /// pushed inside the try block.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_buffArgs(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                // Object-typed fields go through translator.Push, which hands Lua a reference to
                // the C# object rather than a Lua table.
                translator.Push(L, self.buffArgs);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_OnCreate(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                // The delegate is pushed as a C# object, so Lua can read back whatever was last
                // assigned through the OnCreate setter.
                translator.Push(L, self.OnCreate);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_OnDestroy(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.OnDestroy);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_OnTimer(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.OnTimer);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_endTime(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                // endTime is a float pushed as a Lua number (double). A stored 1.5 reads back as
                // 1.5, but a value like 0.1 shows float rounding when read in Lua.
                LuaAPI.lua_pushnumber(L, self.endTime);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_endCoroutine(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.endCoroutine);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_caster(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.caster);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_buffMgr(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.buffMgr);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_isDead(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, self.isDead);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_stack(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                // stack is pushed as a Lua integer rather than a floating-point number.
                LuaAPI.xlua_pushinteger(L, self.stack);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_buffArgs(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                // Setters receive the Buff in slot 1 and the assigned value in slot 2, as in
                // buff.buffArgs = x. They return 0 because an assignment yields no value.
                self.buffArgs = (Battle.BuffArgs)translator.GetObject(L, 2, typeof(Battle.BuffArgs));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_OnCreate(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                // A Lua function assigned here is turned into a C# Action, so when the Buff
                // invokes OnCreate, the Lua function runs.
                self.OnCreate = translator.GetDelegate<Action>(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_OnDestroy(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                self.OnDestroy = translator.GetDelegate<Action>(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_OnTimer(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                self.OnTimer = translator.GetDelegate<Action>(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_endTime(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                // lua_tonumber yields 0 for a value that is neither a number nor a numeric string,
                // so buff.endTime = "abc" stores 0 instead of raising an error. The resulting
                // double is then narrowed to float.
                self.endTime = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_endCoroutine(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                self.endCoroutine = (UnityEngine.Coroutine)translator.GetObject(L, 2, typeof(UnityEngine.Coroutine));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_caster(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                self.caster = (Battle.UnitId)translator.GetObject(L, 2, typeof(Battle.UnitId));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_buffMgr(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                self.buffMgr = (Battle.BuffMgr)translator.GetObject(L, 2, typeof(Battle.BuffMgr));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_isDead(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                // Lua truthiness applies: only nil and false give false, so buff.isDead = 0 sets
                // the field to true.
                self.isDead = LuaAPI.lua_toboolean(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_stack(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Buff self = (Battle.Buff)translator.FastGetCSObj(L, 1);
                self.stack = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
