/*
 * Lets Lua scripts create Battle.GuangMingBiHuWeaponAttr objects, call their Reset method, and
 * read or assign their initCount and count fields. __Register binds these names to the static
 * callbacks below. Each callback resolves the state's ObjectTranslator and takes the target object
 * from stack slot 1. Any C# exception is turned into a Lua error instead of escaping the callback.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using Battle;

    public class BattleGuangMingBiHuWeaponAttrWrap
    {
        
        
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Battle.GuangMingBiHuWeaponAttr);
			// Counts of 0 meta functions, 1 method, 2 getters and 2 setters. They match the
			// registrations below and have to change along with them.
			Utils.BeginObjectRegister(type, L, translator, 0, 1, 2, 2);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reset", _m_Reset);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "initCount", _g_get_initCount);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "count", _g_get_count);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "initCount", _s_set_initCount);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "count", _s_set_count);
            
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // __CreateInstance becomes the constructor that Lua reaches through the class. The two
		    // zeros mean no static getters or setters are registered.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a stack of exactly one value builds an object; any other count falls
                // through to the invalid-arguments error.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    Battle.GuangMingBiHuWeaponAttr gen_ret = new Battle.GuangMingBiHuWeaponAttr();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to Battle.GuangMingBiHuWeaponAttr constructor!");
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Reset(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 holds the object the method was called on, as in attr:Reset(). If it is
                // another type the cast throws, and the catch reports that as a Lua error.
                Battle.GuangMingBiHuWeaponAttr gen_to_be_invoked = (Battle.GuangMingBiHuWeaponAttr)translator.FastGetCSObj(L, 1);
                
            
                {
                    
                    gen_to_be_invoked.Reset(  );
                    
                    
                    
                    // Reset returns nothing, so the callback pushes no values and Lua receives no
                    // results.
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_initCount(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.GuangMingBiHuWeaponAttr gen_to_be_invoked = (Battle.GuangMingBiHuWeaponAttr)translator.FastGetCSObj(L, 1);
                // Both counters are pushed with xlua_pushinteger, so they reach Lua as integers.
                LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.initCount);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }

        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_count(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.GuangMingBiHuWeaponAttr gen_to_be_invoked = (Battle.GuangMingBiHuWeaponAttr)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.count);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_initCount(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.GuangMingBiHuWeaponAttr gen_to_be_invoked = (Battle.GuangMingBiHuWeaponAttr)translator.FastGetCSObj(L, 1);
                // xlua_tointeger reads slot 2 as an integer, so attr.initCount = 3 in Lua stores
                // 3. The setter pushes nothing and returns 0.
                gen_to_be_invoked.initCount = LuaDLL.Lua.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }

        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_count(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.GuangMingBiHuWeaponAttr gen_to_be_invoked = (Battle.GuangMingBiHuWeaponAttr)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.count = LuaDLL.Lua.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
		
		
		
		
    }
}
