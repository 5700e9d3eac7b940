/*
 * Gives Lua scripts under xLua access to the Addressables AddressablesPlatform enum. __Register
 * places eleven platform members, from Unknown through WindowsUniversal, on a Lua class table and
 * adds __CastFrom. __CastFrom accepts a Lua integer or a member name and pushes the matching
 * AddressablesPlatform through the translator tied to the Lua state. The name lookup is a chain of
 * string comparisons, so WindowsUniversal is found only after ten failed tests. Registration and
 * casting share no state beyond that translator.
 */
using System;
using UnityEngine;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using XLua;

namespace XLua.CSObjectWrap
{
    public class UnityEngineAddressableAssetsAddressablesPlatformWrap 	{
        public static void __Register(IntPtr L)
        {
			// Find resolves the ObjectTranslator that owns this Lua state; the later calls in this
			// method use it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(UnityEngine.AddressableAssets.AddressablesPlatform);
			// Zero counts with null callbacks mean platform values in Lua have no instance
			// members.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			// 12 counts the class-level entries: eleven platform constants and __CastFrom; the two
			// zeros mean no static properties.
			Utils.BeginClassRegister(type, L, null, 12, 0, 0);
			// Member names become the Lua keys, so Lua reads these as fields of the class table
			// with case kept, e.g. iOS and PS4.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Unknown", UnityEngine.AddressableAssets.AddressablesPlatform.Unknown);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Windows", UnityEngine.AddressableAssets.AddressablesPlatform.Windows);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "OSX", UnityEngine.AddressableAssets.AddressablesPlatform.OSX);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Linux", UnityEngine.AddressableAssets.AddressablesPlatform.Linux);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PS4", UnityEngine.AddressableAssets.AddressablesPlatform.PS4);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Switch", UnityEngine.AddressableAssets.AddressablesPlatform.Switch);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "XboxOne", UnityEngine.AddressableAssets.AddressablesPlatform.XboxOne);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WebGL", UnityEngine.AddressableAssets.AddressablesPlatform.WebGL);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "iOS", UnityEngine.AddressableAssets.AddressablesPlatform.iOS);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Android", UnityEngine.AddressableAssets.AddressablesPlatform.Android);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WindowsUniversal", UnityEngine.AddressableAssets.AddressablesPlatform.WindowsUniversal);
			
			// __CastFrom is the only function this method adds; every other entry is a constant.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(type, L, translator);
        }
		
		
		/// <summary>
		/// Required so native Lua can call this static method in AOT builds.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Argument 1 decides the branch; nothing past it is read.
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // An integer is cast with no member check, so a number outside the platform values
                // still produces an AddressablesPlatform.
                translator.PushUnityEngineAddressableAssetsAddressablesPlatform(L, (UnityEngine.AddressableAssets.AddressablesPlatform)LuaAPI.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // The comparisons follow the registration order; each literal matches one name
                // given to RegisterObject.
                if(LuaAPI.xlua_is_eq_str(L, 1, "Unknown"))
                {
                    translator.PushUnityEngineAddressableAssetsAddressablesPlatform(L, UnityEngine.AddressableAssets.AddressablesPlatform.Unknown);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Windows"))
                {
                    translator.PushUnityEngineAddressableAssetsAddressablesPlatform(L, UnityEngine.AddressableAssets.AddressablesPlatform.Windows);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "OSX"))
                {
                    translator.PushUnityEngineAddressableAssetsAddressablesPlatform(L, UnityEngine.AddressableAssets.AddressablesPlatform.OSX);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Linux"))
                {
                    translator.PushUnityEngineAddressableAssetsAddressablesPlatform(L, UnityEngine.AddressableAssets.AddressablesPlatform.Linux);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "PS4"))
                {
                    translator.PushUnityEngineAddressableAssetsAddressablesPlatform(L, UnityEngine.AddressableAssets.AddressablesPlatform.PS4);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Switch"))
                {
                    translator.PushUnityEngineAddressableAssetsAddressablesPlatform(L, UnityEngine.AddressableAssets.AddressablesPlatform.Switch);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "XboxOne"))
                {
                    translator.PushUnityEngineAddressableAssetsAddressablesPlatform(L, UnityEngine.AddressableAssets.AddressablesPlatform.XboxOne);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "WebGL"))
                {
                    translator.PushUnityEngineAddressableAssetsAddressablesPlatform(L, UnityEngine.AddressableAssets.AddressablesPlatform.WebGL);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "iOS"))
                {
                    // "iOS" reaches this branch after eight misses; the test compares exact text.
                    translator.PushUnityEngineAddressableAssetsAddressablesPlatform(L, UnityEngine.AddressableAssets.AddressablesPlatform.iOS);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Android"))
                {
                    translator.PushUnityEngineAddressableAssetsAddressablesPlatform(L, UnityEngine.AddressableAssets.AddressablesPlatform.Android);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "WindowsUniversal"))
                {
                    translator.PushUnityEngineAddressableAssetsAddressablesPlatform(L, UnityEngine.AddressableAssets.AddressablesPlatform.WindowsUniversal);
                }
                else
                {
                    // A string outside the eleven names, e.g. "Mac", raises a Lua error, and
                    // nothing has been pushed.
                    return LuaAPI.luaL_error(L, "invalid string for UnityEngine.AddressableAssets.AddressablesPlatform!");
                }
            }
            else
            {
                // Arguments that are neither numbers nor strings, such as nil or a table, fail
                // here with the Lua type included in the message.
                return LuaAPI.luaL_error(L, "invalid lua type for UnityEngine.AddressableAssets.AddressablesPlatform! Expect number or string, got + " + lua_type);
            }
            
            // Each non-error path has pushed exactly one value, which is returned to Lua.
            return 1;
        }
		
		
		
		
    }
}
