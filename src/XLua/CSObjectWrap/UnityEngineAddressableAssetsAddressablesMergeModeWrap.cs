/*
 * Exposes Addressables.MergeMode to Lua under xLua. __Register sets up a class table holding four
 * named constants and a __CastFrom function. __CastFrom turns a Lua number or one of the names
 * None, UseFirst, Union and Intersection into a MergeMode pushed through the translator for the
 * Lua state. Any other argument raises a Lua error.
 */
using System;
using UnityEngine;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using XLua;

namespace XLua.CSObjectWrap
{
    public class UnityEngineAddressableAssetsAddressablesMergeModeWrap 	{
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(UnityEngine.AddressableAssets.Addressables.MergeMode);
			// No instance members: the counts are zero and the callbacks null.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			// 5 entries: four constants plus __CastFrom; the static getter and setter counts are
			// zero.
			Utils.BeginClassRegister(type, L, null, 5, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "None", UnityEngine.AddressableAssets.Addressables.MergeMode.UseFirst);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UseFirst", UnityEngine.AddressableAssets.Addressables.MergeMode.UseFirst);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Union", UnityEngine.AddressableAssets.Addressables.MergeMode.Union);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Intersection", UnityEngine.AddressableAssets.Addressables.MergeMode.Intersection);
			
			// Exposed under the name __CastFrom on the class table, backed by the C# method below.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(IntPtr L)
        {
			// The translator belongs to each Lua state and is found from L on each call.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // Integers pass through a plain enum cast, so a value like 5 is accepted even if
                // no member has it.
                translator.PushUnityEngineAddressableAssetsAddressablesMergeMode(L, (UnityEngine.AddressableAssets.Addressables.MergeMode)LuaAPI.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // String branches are tried top to bottom; each literal is compared exactly with
                // argument 1.
                if(LuaAPI.xlua_is_eq_str(L, 1, "None"))
                {
                    translator.PushUnityEngineAddressableAssetsAddressablesMergeMode(L, UnityEngine.AddressableAssets.Addressables.MergeMode.None);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "UseFirst"))
                {
                    translator.PushUnityEngineAddressableAssetsAddressablesMergeMode(L, UnityEngine.AddressableAssets.Addressables.MergeMode.UseFirst);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Union"))
                {
                    translator.PushUnityEngineAddressableAssetsAddressablesMergeMode(L, UnityEngine.AddressableAssets.Addressables.MergeMode.Union);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Intersection"))
                {
                    translator.PushUnityEngineAddressableAssetsAddressablesMergeMode(L, UnityEngine.AddressableAssets.Addressables.MergeMode.Intersection);
                }
                else
                {
                    // An unlisted string, e.g. "Merge", raises a Lua error instead of falling back
                    // to a default.
                    return LuaAPI.luaL_error(L, "invalid string for UnityEngine.AddressableAssets.Addressables.MergeMode!");
                }
            }
            else
            {
                // Anything that is neither a number nor a string, nil included, is rejected here.
                return LuaAPI.luaL_error(L, "invalid lua type for UnityEngine.AddressableAssets.Addressables.MergeMode! Expect number or string, got + " + lua_type);
            }
            
            // Returns 1 because exactly one MergeMode was pushed.
            return 1;
        }
		
		
		
		
    }
}
