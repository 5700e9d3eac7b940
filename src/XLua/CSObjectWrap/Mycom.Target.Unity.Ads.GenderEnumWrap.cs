/*
 * Makes the GenderEnum type usable from Lua through xLua. Its four members Female, Male, Unknown
 * and Unspecified become constants on a Lua class table. __CastFrom converts a Lua number or one
 * of those names into a GenderEnum. __Register must run against a Lua state before scripts can use
 * either.
 */
using System;
using UnityEngine;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using XLua;

namespace XLua.CSObjectWrap
{
    public class MycomTargetUnityAdsGenderEnumWrap 	{
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Mycom.Target.Unity.Ads.GenderEnum);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			// 5 entries: the 4 constants plus __CastFrom.
			Utils.BeginClassRegister(type, L, null, 5, 0, 0);
			// Each constant is stored in the class table at Utils.CLS_IDX under its member name,
			// so Lua reads it as a field of the type.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Female", Mycom.Target.Unity.Ads.GenderEnum.Female);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Male", Mycom.Target.Unity.Ads.GenderEnum.Male);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Unknown", Mycom.Target.Unity.Ads.GenderEnum.Unknown);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Unspecified", Mycom.Target.Unity.Ads.GenderEnum.Unspecified);
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The kind of argument 1 picks the path: number, string, or error.
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // No range check: any integer, negatives included, is cast straight to GenderEnum.
                translator.PushMycomTargetUnityAdsGenderEnum(L, (Mycom.Target.Unity.Ads.GenderEnum)LuaAPI.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if(LuaAPI.xlua_is_eq_str(L, 1, "Female"))
                {
                    translator.PushMycomTargetUnityAdsGenderEnum(L, Mycom.Target.Unity.Ads.GenderEnum.Female);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Male"))
                {
                    translator.PushMycomTargetUnityAdsGenderEnum(L, Mycom.Target.Unity.Ads.GenderEnum.Male);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Unknown"))
                {
                    translator.PushMycomTargetUnityAdsGenderEnum(L, Mycom.Target.Unity.Ads.GenderEnum.Unknown);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Unspecified"))
                {
                    translator.PushMycomTargetUnityAdsGenderEnum(L, Mycom.Target.Unity.Ads.GenderEnum.Unspecified);
                }
                else
                {
                    // Unmatched strings end here; nothing is pushed before the error is raised.
                    return LuaAPI.luaL_error(L, "invalid string for Mycom.Target.Unity.Ads.GenderEnum!");
                }
            }
            else
            {
                // Booleans, tables, nil and other Lua kinds are refused, with the kind named in
                // the message.
                return LuaAPI.luaL_error(L, "invalid lua type for Mycom.Target.Unity.Ads.GenderEnum! Expect number or string, got + " + lua_type);
            }
            
            return 1;
        }
		
		
		
		
    }
}
