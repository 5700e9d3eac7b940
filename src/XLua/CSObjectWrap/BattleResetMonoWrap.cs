/*
 * Exposes Battle.ResetMono to Lua with a parameterless constructor and a single Reset method, with
 * no fields or properties. __Register installs both. Each callback looks up the state's
 * ObjectTranslator, does its work, and turns any C# exception into a Lua error with the exception
 * text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
namespace XLua.CSObjectWrap
{
    public class BattleResetMonoWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Battle.ResetMono);
			// The counts 0, 1, 0, 0 mean no metamethods, one method, and no getters or setters;
			// keep them in step with the RegisterFunc calls.
			Utils.BeginObjectRegister(type, L, translator, 0, 1, 0, 0);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reset", _m_Reset);
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }

		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a call with nothing on the stack but the type is accepted; extra arguments
                // reach the error below.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    Battle.ResetMono gen_ret = new Battle.ResetMono();
                    translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to Battle.ResetMono constructor!");
            
        }
        
		
        
		
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Reset(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    // The receiver comes from slot 1; a value of another type makes the cast
                    // throw, which the catch reports to Lua.
                    Battle.ResetMono gen_to_be_invoked = (Battle.ResetMono)translator.FastGetCSObj(L, 1);
                    
                    gen_to_be_invoked.Reset(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
        
		
        
        
        
        
		
		
		
		
    }
}
