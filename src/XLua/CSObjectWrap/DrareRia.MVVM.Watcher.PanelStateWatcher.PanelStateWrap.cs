/*
 * Binds the PanelState enum nested in PanelStateWatcher for Lua under xLua. Registration adds the
 * four members kEnter, kLeave, kShow and kHide as class-level constants. It also adds a __CastFrom
 * function that Lua calls to convert a number or one of those names into a PanelState. Values
 * created by __CastFrom reach Lua through the translator's PanelState push method.
 */
using System;
using UnityEngine;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using XLua;

namespace XLua.CSObjectWrap
{
    public class DrareRiaMVVMWatcherPanelStateWatcherPanelStateWrap 	{
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DrareRia.MVVM.Watcher.PanelStateWatcher.PanelState);
			// With all zero counts and null callbacks, PanelState values get no instance members
			// in Lua.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			// 5 is 4 constants plus __CastFrom; the two zeros mean no static getters or setters.
			Utils.BeginClassRegister(type, L, null, 5, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "kEnter", DrareRia.MVVM.Watcher.PanelStateWatcher.PanelState.kEnter);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "kLeave", DrareRia.MVVM.Watcher.PanelStateWatcher.PanelState.kLeave);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "kShow", DrareRia.MVVM.Watcher.PanelStateWatcher.PanelState.kShow);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "kHide", DrareRia.MVVM.Watcher.PanelStateWatcher.PanelState.kHide);
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(IntPtr L)
        {
			// The translator is looked up from the state L on each call rather than kept in a
			// field.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // A Lua number such as 2 becomes (PanelState)2 directly; strings take the name
                // chain below instead.
                translator.PushDrareRiaMVVMWatcherPanelStateWatcherPanelState(L, (DrareRia.MVVM.Watcher.PanelStateWatcher.PanelState)LuaAPI.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Matching is by exact text against the names registered in __Register, tried in
                // order until one hits.
                if(LuaAPI.xlua_is_eq_str(L, 1, "kEnter"))
                {
                    translator.PushDrareRiaMVVMWatcherPanelStateWatcherPanelState(L, DrareRia.MVVM.Watcher.PanelStateWatcher.PanelState.kEnter);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "kLeave"))
                {
                    translator.PushDrareRiaMVVMWatcherPanelStateWatcherPanelState(L, DrareRia.MVVM.Watcher.PanelStateWatcher.PanelState.kLeave);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "kShow"))
                {
                    translator.PushDrareRiaMVVMWatcherPanelStateWatcherPanelState(L, DrareRia.MVVM.Watcher.PanelStateWatcher.PanelState.kShow);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "kHide"))
                {
                    translator.PushDrareRiaMVVMWatcherPanelStateWatcherPanelState(L, DrareRia.MVVM.Watcher.PanelStateWatcher.PanelState.kHide);
                }
                else
                {
                    // A string that names no member, such as "kOpen", is rejected with a Lua error
                    // rather than a default value.
                    return LuaAPI.luaL_error(L, "invalid string for DrareRia.MVVM.Watcher.PanelStateWatcher.PanelState!");
                }
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for DrareRia.MVVM.Watcher.PanelStateWatcher.PanelState! Expect number or string, got + " + lua_type);
            }
            
            return 1;
        }
		
		
		
		
    }
}
