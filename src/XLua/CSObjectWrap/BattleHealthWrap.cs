/*
 * Lets Lua scripts create Battle.Health objects, change, set and query their health, and read or
 * assign their maxHealth and health fields. __Register binds these names to the static callbacks
 * below. Each callback resolves the state's ObjectTranslator, takes the Health object from stack
 * slot 1 and reads arguments from the slots after it. It then pushes its results and returns how
 * many it pushed. C# exceptions are caught and raised again as Lua errors.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using Battle;

    public class BattleHealthWrap
    {
        
        
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Battle.Health);
			// Counts of 0 meta functions, 3 methods, 2 getters and 2 setters, matching the
			// RegisterFunc calls that follow. Keep them in step when members are added or removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 3, 2, 2);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ChangeHealth", _m_ChangeHealth);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetHealth", _m_SetHealth);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetHealthRation", _m_GetHealthRation);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "maxHealth", _g_get_maxHealth);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "health", _g_get_health);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "maxHealth", _s_set_maxHealth);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "health", _s_set_health);
            
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a stack of exactly one value builds a Health; the constructor reads nothing
                // from it.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    Battle.Health gen_ret = new Battle.Health();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the stack size was not 1. luaL_error raises a Lua error with this
            // message and does not return normally.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to Battle.Health constructor!");
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ChangeHealth(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Health gen_to_be_invoked = (Battle.Health)translator.FastGetCSObj(L, 1);
                
            
                {
                    // For h:ChangeHealth(-10), slot 2 holds -10. By Lua's conversion rules, a
                    // value that is neither a number nor a numeric string reads as 0.
                    float _amount = (float)LuaDLL.Lua.lua_tonumber(L, 2);
                    float _hitHealthRation;
                    // The out parameter is not read from Lua. Instead it is pushed after the
                    // boolean result, so Lua receives two values, as in local ok, ratio =
                    // h:ChangeHealth(-10). The return of 2 has to match these two pushes.
                    bool gen_ret = gen_to_be_invoked.ChangeHealth( _amount, out _hitHealthRation );
                    LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    LuaDLL.Lua.lua_pushnumber(L, _hitHealthRation);
                    
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetHealth(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Health gen_to_be_invoked = (Battle.Health)translator.FastGetCSObj(L, 1);
                
            
                {
                    // Unlike ChangeHealth, SetHealth takes the Lua number as a double with no
                    // narrowing to float.
                    double _health = LuaDLL.Lua.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.SetHealth( _health );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetHealthRation(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Health gen_to_be_invoked = (Battle.Health)translator.FastGetCSObj(L, 1);
                
                    // Nothing beyond slot 1 is read. The result is pushed as a Lua number and is
                    // the call's only return value.
                    double gen_ret = gen_to_be_invoked.GetHealthRation(  );
                    LuaDLL.Lua.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_maxHealth(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.Health gen_to_be_invoked = (Battle.Health)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.maxHealth);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }

        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_health(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.Health gen_to_be_invoked = (Battle.Health)translator.FastGetCSObj(L, 1);
                // The current value is read from the object in slot 1 and pushed as the getter's
                // single result.
                LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.health);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_maxHealth(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.Health gen_to_be_invoked = (Battle.Health)translator.FastGetCSObj(L, 1);
                // The Lua number is assigned without a cast, so the whole double is kept. The
                // health setter below works the same way.
                gen_to_be_invoked.maxHealth = LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }

        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_health(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.Health gen_to_be_invoked = (Battle.Health)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.health = LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
		
		
		
		
    }
}
