/*
 * Exposes Battle.RockFirmWeaponAttr to Lua. It provides a parameterless constructor, a Reset
 * method, and read/write access to eight numeric members: four with an init prefix and four
 * without. __Register binds each Lua name to a callback. Every getter pushes one Lua number read
 * from the object in slot 1, and every setter narrows the number in slot 2 to float before storing
 * it. Lua code must use the names exactly as registered, such as shiledRate. An exception in any
 * callback becomes a Lua error carrying the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
namespace XLua.CSObjectWrap
{
    public class BattleRockFirmWeaponAttrWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			// The translator is found per state from L, and every callback repeats this lookup.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Battle.RockFirmWeaponAttr);
			// The 0, 1, 8, 8 match no metamethods, one method, eight getters and eight setters.
			// Adding a member means writing a getter and a setter, registering both, and raising
			// both counts.
			Utils.BeginObjectRegister(type, L, translator, 0, 1, 8, 8);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reset", _m_Reset);
			// These names are the keys Lua indexes with; a name present here but absent from the
			// setter list would be read-only from Lua, and the reverse write-only.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "initAttackRate", _g_get_initAttackRate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "initShiledRate", _g_get_initShiledRate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "initDefenceRate", _g_get_initDefenceRate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "initShieldNum", _g_get_initShieldNum);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "attackRate", _g_get_attackRate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "shiledRate", _g_get_shiledRate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "defenceRate", _g_get_defenceRate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "shieldNum", _g_get_shieldNum);
            
			// Each setter is registered under the same name as its getter, so reading and
			// assigning use one key.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "initAttackRate", _s_set_initAttackRate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "initShiledRate", _s_set_initShiledRate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "initDefenceRate", _s_set_initDefenceRate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "initShieldNum", _s_set_initShieldNum);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "attackRate", _s_set_attackRate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "shiledRate", _s_set_shiledRate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "defenceRate", _s_set_defenceRate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "shieldNum", _s_set_shieldNum);
            
			// The object part must be closed before BeginClassRegister opens the class part.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

			// __CreateInstance handles calling the type from Lua.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }

		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // One slot means no arguments besides the type: RockFirmWeaponAttr() passes, while
                // RockFirmWeaponAttr(1) has two slots and reaches the error at the end.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    Battle.RockFirmWeaponAttr gen_ret = new Battle.RockFirmWeaponAttr();
                    translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // luaL_error raises the error and does not return normally; the return keeps the
                // signature satisfied.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only on a wrong argument count, since the success path has already returned
            // 1.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to Battle.RockFirmWeaponAttr constructor!");
            
        }
        
		
        
		
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Reset(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    // The receiver is slot 1, as in attr:Reset(); a different type there makes the
                    // cast throw.
                    Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                    
                    gen_to_be_invoked.Reset(  );
                    
                    
                    
                    // Reset leaves no results, so zero values are reported to Lua.
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
        
		
        
        
        
        
		
		
        
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_initAttackRate(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                    // The value goes to Lua as a double; after initAttackRate = 0.1 from Lua this
                    // returns 0.10000000149011612, because the setter stored it through float.
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.initAttackRate);
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // One result, the pushed number; this is reached only when no exception occurred.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_initShiledRate(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.initShiledRate);
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_initDefenceRate(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.initDefenceRate);
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_initShieldNum(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                    // Though named Num, it takes the same float path as the rates: a Lua 3 reads
                    // back as 3, and 2.5 as 2.5.
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.initShieldNum);
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_attackRate(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.attackRate);
                
            } catch(System.Exception gen_e) {
                // A failure here, for example slot 1 holding another type, reaches Lua as an error
                // naming the exception.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_shiledRate(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.shiledRate);
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_defenceRate(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.defenceRate);
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_shieldNum(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                    // Like initShieldNum, this goes through lua_pushnumber, so Lua sees a number
                    // with no integer check.
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.shieldNum);
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
		
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_initAttackRate(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                // lua_tonumber yields 0 for values that are neither numbers nor numeric strings,
                // so attr.initAttackRate = "x" stores 0, while "2" stores 2.
                gen_to_be_invoked.initAttackRate = (float)LuaAPI.lua_tonumber(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // An assignment returns nothing to Lua, so zero results.
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_initShiledRate(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                // The narrowing to float rounds: 0.1 from Lua is stored as 0.100000001.
                gen_to_be_invoked.initShiledRate = (float)LuaAPI.lua_tonumber(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_initDefenceRate(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.initDefenceRate = (float)LuaAPI.lua_tonumber(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_initShieldNum(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                // Values beyond float range, such as 1e40, become infinity when narrowed, and Lua
                // then reads back inf.
                gen_to_be_invoked.initShieldNum = (float)LuaAPI.lua_tonumber(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_attackRate(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                // The conversions match the init setters: a missing slot 2 or a nil value also
                // stores 0.
                gen_to_be_invoked.attackRate = (float)LuaAPI.lua_tonumber(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_shiledRate(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                // The key is shiledRate as registered; assigning under any other spelling does not
                // reach this setter.
                gen_to_be_invoked.shiledRate = (float)LuaAPI.lua_tonumber(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_defenceRate(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                // No range check is applied, so negative values such as -1 are stored as given.
                gen_to_be_invoked.defenceRate = (float)LuaAPI.lua_tonumber(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_shieldNum(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.RockFirmWeaponAttr gen_to_be_invoked = (Battle.RockFirmWeaponAttr)translator.FastGetCSObj(L, 1);
                // Same conversion as initShieldNum: 3.7 from Lua is stored as about 3.7 in float,
                // with no rounding to a whole number.
                gen_to_be_invoked.shieldNum = (float)LuaAPI.lua_tonumber(L, 2);
            
            } catch(System.Exception gen_e) {
                // A failed cast or member write ends here and reaches Lua as an error with the
                // exception text.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
