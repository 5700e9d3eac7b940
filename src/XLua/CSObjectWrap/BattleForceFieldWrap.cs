/*
 * Lets Lua scripts create Battle.ForceField objects, call their OnHit method, and read or assign
 * their hitSkinName and forceFieldRate fields. __Register binds each of these names to a static
 * callback on the Lua state, and it must run before Lua code uses them. Each callback finds the
 * state's ObjectTranslator, takes the target object from stack slot 1, reads any arguments from
 * the slots after it, and returns how many values it pushed. A C# exception inside a callback is
 * caught and raised as a Lua error that carries the exception text.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using Battle;
    using UnityEngine;

    public class BattleForceFieldWrap
    {
        
        
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Battle.ForceField);
			// The last four numbers are the meta, method, getter and setter counts: 0, 1, 2 and 2.
			// They match the RegisterFunc calls that follow, so adding or removing a member means
			// changing them as well.
			Utils.BeginObjectRegister(type, L, translator, 0, 1, 2, 2);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnHit", _m_OnHit);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "hitSkinName", _g_get_hitSkinName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "forceFieldRate", _g_get_forceFieldRate);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "hitSkinName", _s_set_hitSkinName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "forceFieldRate", _s_set_forceFieldRate);
            
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a stack of exactly one value builds an object, and the parameterless
                // constructor takes nothing from that stack. Any other count skips this branch and
                // ends in the invalid-arguments error below.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    Battle.ForceField gen_ret = new Battle.ForceField();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // luaL_error raises a Lua error and does not return normally, so the return only
                // satisfies the compiler. The message is built from the exception's ToString, so
                // it includes the exception type and its message.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to Battle.ForceField constructor!");
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnHit(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.ForceField gen_to_be_invoked = (Battle.ForceField)translator.FastGetCSObj(L, 1);
                
            
                {
                    // For ff:OnHit(pos, true) the stack holds ff, pos and true, so the impact
                    // point comes from slot 2 and the reflect flag from slot 3.
                    UnityEngine.Vector3 _impactPoint;translator.Get(L, 2, out _impactPoint);
                    // Lua truthiness applies here: only nil and false read as false. An omitted
                    // third argument therefore gives false, while the number 0 gives true.
                    bool _isReflect = LuaDLL.Lua.lua_toboolean(L, 3);
                    
                    gen_to_be_invoked.OnHit( _impactPoint, _isReflect );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_hitSkinName(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.ForceField gen_to_be_invoked = (Battle.ForceField)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushstring(L, gen_to_be_invoked.hitSkinName);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }

        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_forceFieldRate(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.ForceField gen_to_be_invoked = (Battle.ForceField)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.forceFieldRate);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_hitSkinName(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.ForceField gen_to_be_invoked = (Battle.ForceField)translator.FastGetCSObj(L, 1);
                // lua_tostring also accepts a number and converts it by Lua's rules, so assigning
                // 5 from Lua stores the string "5".
                gen_to_be_invoked.hitSkinName = LuaDLL.Lua.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }

        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_forceFieldRate(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.ForceField gen_to_be_invoked = (Battle.ForceField)translator.FastGetCSObj(L, 1);
                // The Lua number is a double that is narrowed to float here, so digits beyond
                // about seven significant figures are lost before the value is stored.
                gen_to_be_invoked.forceFieldRate = (float)LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
		
		
		
		
    }
}
