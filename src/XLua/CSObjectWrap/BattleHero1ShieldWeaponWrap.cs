/*
 * Lets Lua scripts create Battle.Hero1ShieldWeapon objects, call six of their methods, and read or
 * assign their shieldBrokenRange and brokenDamageRate fields. __Register binds these names to the
 * static callbacks below. Each callback resolves the state's ObjectTranslator, takes the weapon
 * from stack slot 1 and reads arguments from the following slots. It pushes at most one result and
 * returns the number it pushed. C# exceptions thrown by the weapon or during argument conversion
 * are caught and raised again as Lua errors carrying the exception text.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using Battle;
    using UnityEngine;

    public class BattleHero1ShieldWeaponWrap
    {
        
        
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Battle.Hero1ShieldWeapon);
			// Counts of 0 meta functions, 6 methods, 2 getters and 2 setters. They match the
			// RegisterFunc calls below and must be updated whenever a member is added or removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 6, 2, 2);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsStateValid", _m_IsStateValid);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckTarget", _m_CheckTarget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CanUse", _m_CanUse);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CanFire", _m_CanFire);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Aim", _m_Aim);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartFire", _m_StartFire);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "shieldBrokenRange", _g_get_shieldBrokenRange);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "brokenDamageRate", _g_get_brokenDamageRate);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "shieldBrokenRange", _s_set_shieldBrokenRange);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "brokenDamageRate", _s_set_brokenDamageRate);
            
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // __CreateInstance is registered as the constructor that Lua reaches through the
		    // class. No static getters or setters are exposed.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a stack of exactly one value builds a weapon; the constructor takes nothing
                // from it.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    Battle.Hero1ShieldWeapon gen_ret = new Battle.Hero1ShieldWeapon();
                    translator.Push(L, gen_ret);
                    // The new weapon is pushed onto the stack as the constructor's single result.
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Any other stack size ends here. luaL_error raises the error and does not return
            // normally.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to Battle.Hero1ShieldWeapon constructor!");
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsStateValid(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 is the weapon the method was called on. A wrong type makes the cast
                // throw, and the catch turns that into a Lua error. IsStateValid, CheckTarget and
                // CanFire read nothing else from the stack.
                Battle.Hero1ShieldWeapon gen_to_be_invoked = (Battle.Hero1ShieldWeapon)translator.FastGetCSObj(L, 1);
                
                    bool gen_ret = gen_to_be_invoked.IsStateValid(  );
                    // The C# bool becomes a Lua boolean, which is the single value the call
                    // returns.
                    LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
            }
            catch(System.Exception gen_e) {
                // The error message is built from the exception's ToString, so it carries the
                // exception type and message.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CheckTarget(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Hero1ShieldWeapon gen_to_be_invoked = (Battle.Hero1ShieldWeapon)translator.FastGetCSObj(L, 1);
                
                    bool gen_ret = gen_to_be_invoked.CheckTarget(  );
                    LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CanUse(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Hero1ShieldWeapon gen_to_be_invoked = (Battle.Hero1ShieldWeapon)translator.FastGetCSObj(L, 1);
                
            
                {
                    // For w:CanUse(0.2, 0.8) the stack holds w, 0.2 and 0.8, so the minimum comes
                    // from slot 2 and the maximum from slot 3. Each is narrowed from double to
                    // float, and a missing argument reads as 0.
                    float _minReflectRate = (float)LuaDLL.Lua.lua_tonumber(L, 2);
                    float _maxReflectRate = (float)LuaDLL.Lua.lua_tonumber(L, 3);
                    
                    bool gen_ret = gen_to_be_invoked.CanUse( _minReflectRate, _maxReflectRate );
                    LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CanFire(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Hero1ShieldWeapon gen_to_be_invoked = (Battle.Hero1ShieldWeapon)translator.FastGetCSObj(L, 1);
                
                    bool gen_ret = gen_to_be_invoked.CanFire(  );
                    LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Aim(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Hero1ShieldWeapon gen_to_be_invoked = (Battle.Hero1ShieldWeapon)translator.FastGetCSObj(L, 1);
                
            
                {
                    // translator.Get converts the Lua value in slot 2 into a Vector3, which is the
                    // only argument Aim takes.
                    UnityEngine.Vector3 _projectileDir;translator.Get(L, 2, out _projectileDir);
                    
                    bool gen_ret = gen_to_be_invoked.Aim( _projectileDir );
                    // Aim's boolean outcome is pushed as the one result, so Lua code can test it
                    // directly.
                    LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StartFire(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Hero1ShieldWeapon gen_to_be_invoked = (Battle.Hero1ShieldWeapon)translator.FastGetCSObj(L, 1);
                
                    
                    // StartFire returns nothing, so the callback pushes no values and returns 0.
                    gen_to_be_invoked.StartFire(  );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_shieldBrokenRange(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.Hero1ShieldWeapon gen_to_be_invoked = (Battle.Hero1ShieldWeapon)translator.FastGetCSObj(L, 1);
                // shieldBrokenRange is pushed as a Lua integer, while brokenDamageRate below goes
                // out as a Lua number.
                LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.shieldBrokenRange);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }

        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_brokenDamageRate(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.Hero1ShieldWeapon gen_to_be_invoked = (Battle.Hero1ShieldWeapon)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.brokenDamageRate);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_shieldBrokenRange(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.Hero1ShieldWeapon gen_to_be_invoked = (Battle.Hero1ShieldWeapon)translator.FastGetCSObj(L, 1);
                // xlua_tointeger reads slot 2 as an integer, matching the integer push in the
                // getter.
                gen_to_be_invoked.shieldBrokenRange = LuaDLL.Lua.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }

        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_brokenDamageRate(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.Hero1ShieldWeapon gen_to_be_invoked = (Battle.Hero1ShieldWeapon)translator.FastGetCSObj(L, 1);
                // The double from Lua is narrowed to float. So w.brokenDamageRate = 0.1 stores
                // 0.1f, which reads back through the getter as about 0.10000000149.
                gen_to_be_invoked.brokenDamageRate = (float)LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
		
		
		
		
    }
}
