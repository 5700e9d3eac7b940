/*
 * Maps the ResourceManagement AsyncOperationStatus enum into Lua through xLua, so scripts can read
 * None, Succeeded and Failed as class constants. __CastFrom, registered alongside them, converts a
 * Lua number or one of those three names into an AsyncOperationStatus on the stack. Anything else
 * raises a Lua error.
 */
using System;
using UnityEngine;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using XLua;

namespace XLua.CSObjectWrap
{
    public class UnityEngineResourceManagementAsyncOperationsAsyncOperationStatusWrap 	{
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			// 4 slots: three statuses plus __CastFrom, with no static getters or setters.
			Utils.BeginClassRegister(type, L, null, 4, 0, 0);
			// Each call stores the enum value in the class table under its name via the
			// translator.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "None", UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.None);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Succeeded", UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Failed", UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Failed);
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            // Numbers are tested first; a Lua number like 1 becomes (AsyncOperationStatus)1
            // without a member check.
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                translator.PushUnityEngineResourceManagementAsyncOperationsAsyncOperationStatus(L, (UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus)LuaAPI.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // String input takes this chain: "Failed" misses "None" and "Succeeded" before
                // matching its branch.
                if(LuaAPI.xlua_is_eq_str(L, 1, "None"))
                {
                    translator.PushUnityEngineResourceManagementAsyncOperationsAsyncOperationStatus(L, UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.None);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Succeeded"))
                {
                    translator.PushUnityEngineResourceManagementAsyncOperationsAsyncOperationStatus(L, UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Failed"))
                {
                    translator.PushUnityEngineResourceManagementAsyncOperationsAsyncOperationStatus(L, UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Failed);
                }
                else
                {
                    // Strings are matched exactly, so a name not among the three, such as "Done",
                    // ends in this error.
                    return LuaAPI.luaL_error(L, "invalid string for UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus!");
                }
            }
            else
            {
                // luaL_error does not return normally; the message names the Lua type that was
                // passed.
                return LuaAPI.luaL_error(L, "invalid lua type for UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus! Expect number or string, got + " + lua_type);
            }
            
            // Signals one result to Lua: the pushed status.
            return 1;
        }
		
		
		
		
    }
}
