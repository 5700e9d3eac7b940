/*
 * Exposes Battle.Rebirth to Lua scripts. __Register installs a constructor, a Reset method, and
 * read/write access to onlyOnce, rebirthRate and healthRate. Each callback looks up the
 * ObjectTranslator for the calling state and reads the target object from stack slot 1. It then
 * pushes one value (getters), stores the value from slot 2 (setters), or calls through (Reset).
 * Any C# exception is caught and turned into a Lua error carrying the exception text, so the
 * failure reaches the calling script.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
namespace XLua.CSObjectWrap
{
    public class BattleRebirthWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			// The translator converts between Lua stack values and C# objects for this one state;
			// every callback below looks it up again from L rather than keeping it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Battle.Rebirth);
			// The trailing 0, 1, 3, 3 match no metamethods, the one method, and the three getters
			// and three setters registered below; change them together with the RegisterFunc
			// calls.
			Utils.BeginObjectRegister(type, L, translator, 0, 1, 3, 3);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reset", _m_Reset);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "onlyOnce", _g_get_onlyOnce);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "rebirthRate", _g_get_rebirthRate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "healthRate", _g_get_healthRate);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "onlyOnce", _s_set_onlyOnce);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "rebirthRate", _s_set_rebirthRate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "healthRate", _s_set_healthRate);
            
			// The object part is closed before the class part is opened; the nulls pass no extra
			// handlers.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

			// __CreateInstance becomes the handler used when Lua calls the type itself.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }

		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A single stack slot means the call carried nothing besides the type, the only
                // form the parameterless constructor accepts; any other count falls through to the
                // argument error below.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    Battle.Rebirth gen_ret = new Battle.Rebirth();
                    translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // luaL_error raises a Lua error and does not return normally; the return only
                // satisfies the signature.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to Battle.Rebirth constructor!");
            
        }
        
		
        
		
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Reset(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    // Slot 1 is the receiver, as in obj:Reset(); if it holds another type the cast
                    // throws and the catch reports it as a Lua error.
                    Battle.Rebirth gen_to_be_invoked = (Battle.Rebirth)translator.FastGetCSObj(L, 1);
                    
                    gen_to_be_invoked.Reset(  );
                    
                    
                    
                    // Zero tells Lua that Reset leaves no results on the stack.
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
        
		
        
        
        
        
        
		
		
        
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_onlyOnce(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.Rebirth gen_to_be_invoked = (Battle.Rebirth)translator.FastGetCSObj(L, 1);
                    // The C# bool becomes a Lua boolean one to one.
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.onlyOnce);
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_rebirthRate(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.Rebirth gen_to_be_invoked = (Battle.Rebirth)translator.FastGetCSObj(L, 1);
                    // The value is pushed as a Lua double; after rebirthRate = 0.1 from Lua this
                    // returns 0.10000000149011612, because the setter stored it through float.
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.rebirthRate);
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_healthRate(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.Rebirth gen_to_be_invoked = (Battle.Rebirth)translator.FastGetCSObj(L, 1);
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.healthRate);
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
		
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_onlyOnce(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.Rebirth gen_to_be_invoked = (Battle.Rebirth)translator.FastGetCSObj(L, 1);
                // Lua truthiness applies: only nil and false give false, so a Lua 0 or an empty
                // string sets onlyOnce to true.
                gen_to_be_invoked.onlyOnce = LuaAPI.lua_toboolean(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_rebirthRate(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.Rebirth gen_to_be_invoked = (Battle.Rebirth)translator.FastGetCSObj(L, 1);
                // lua_tonumber yields 0 for a value that is neither a number nor a numeric string,
                // so a wrong argument stores 0; the double is then narrowed to float, turning 0.1
                // into 0.100000001.
                gen_to_be_invoked.rebirthRate = (float)LuaAPI.lua_tonumber(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_healthRate(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.Rebirth gen_to_be_invoked = (Battle.Rebirth)translator.FastGetCSObj(L, 1);
                // The conversion is the same as for rebirthRate: non-numbers store 0 and doubles
                // lose precision when narrowed to float.
                gen_to_be_invoked.healthRate = (float)LuaAPI.lua_tonumber(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
