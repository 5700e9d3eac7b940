/*
 * Lets Lua scripts under xLua read and build values of the LogLevel enum. __Register fills a Lua
 * class table with one constant per member and a __CastFrom function. __CastFrom turns a Lua
 * number or member name back into a LogLevel pushed on the Lua stack. Both look up the
 * ObjectTranslator bound to the Lua state L, which does the pushing.
 */
using System;
using UnityEngine;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using XLua;

namespace XLua.CSObjectWrap
{
    public class DrareRiaLogLevelWrap 	{
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DrareRia.LogLevel);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			// 7 covers the class entries added below: 6 constants plus __CastFrom, with no static
			// getters or setters.
			Utils.BeginClassRegister(type, L, null, 7, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Debug", DrareRia.LogLevel.Debug);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Info", DrareRia.LogLevel.Info);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Notice", DrareRia.LogLevel.Notice);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Warn", DrareRia.LogLevel.Warn);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Error", DrareRia.LogLevel.Error);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Fatal", DrareRia.LogLevel.Fatal);
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(type, L, translator);
        }
		
		
		/// <summary>
		/// Marks a callback that native Lua code invokes, which AOT builds such as IL2CPP need.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Only argument 1 is read; extra arguments are ignored.
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // The cast does not check membership, so a number that matches no member still
                // yields a LogLevel with that value.
                translator.PushDrareRiaLogLevel(L, (DrareRia.LogLevel)LuaAPI.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if(LuaAPI.xlua_is_eq_str(L, 1, "Debug"))
                {
                    translator.PushDrareRiaLogLevel(L, DrareRia.LogLevel.Debug);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Info"))
                {
                    translator.PushDrareRiaLogLevel(L, DrareRia.LogLevel.Info);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Notice"))
                {
                    translator.PushDrareRiaLogLevel(L, DrareRia.LogLevel.Notice);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Warn"))
                {
                    translator.PushDrareRiaLogLevel(L, DrareRia.LogLevel.Warn);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Error"))
                {
                    translator.PushDrareRiaLogLevel(L, DrareRia.LogLevel.Error);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Fatal"))
                {
                    translator.PushDrareRiaLogLevel(L, DrareRia.LogLevel.Fatal);
                }
                else
                {
                    // luaL_error raises a Lua error and does not return normally; returning its
                    // result only satisfies the signature.
                    return LuaAPI.luaL_error(L, "invalid string for DrareRia.LogLevel!");
                }
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for DrareRia.LogLevel! Expect number or string, got + " + lua_type);
            }
            
            // One result, the pushed LogLevel, goes back to Lua.
            return 1;
        }
		
		
		
		
    }
}
