/*
 * Exposes the nested AdSize enum to Lua under xLua. __Register publishes Size320x50, Size300x250
 * and Size728x90 as class constants along with __CastFrom. __CastFrom accepts a number or one of
 * those three names and pushes the matching AdSize. Any other argument ends in a Lua error.
 */
using System;
using UnityEngine;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using XLua;

namespace XLua.CSObjectWrap
{
    public class MycomTargetUnityAdsMyTargetViewAdSizeWrap 	{
        public static void __Register(IntPtr L)
        {
			// Registration and casting each fetch the translator for L from the shared pool.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Mycom.Target.Unity.Ads.MyTargetView.AdSize);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			// 4 is the three sizes plus __CastFrom.
			Utils.BeginClassRegister(type, L, null, 4, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Size320x50", Mycom.Target.Unity.Ads.MyTargetView.AdSize.Size320x50);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Size300x250", Mycom.Target.Unity.Ads.MyTargetView.AdSize.Size300x250);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Size728x90", Mycom.Target.Unity.Ads.MyTargetView.AdSize.Size728x90);
			
			// Added while the class table is still open, before EndClassRegister closes it.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // A number such as 0 is cast to AdSize as is; which member it names depends on the
                // enum's own values.
                translator.PushMycomTargetUnityAdsMyTargetViewAdSize(L, (Mycom.Target.Unity.Ads.MyTargetView.AdSize)LuaAPI.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // "Size300x250" fails this test and the next one matches, pushing Size300x250.
                if(LuaAPI.xlua_is_eq_str(L, 1, "Size320x50"))
                {
                    translator.PushMycomTargetUnityAdsMyTargetViewAdSize(L, Mycom.Target.Unity.Ads.MyTargetView.AdSize.Size320x50);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Size300x250"))
                {
                    translator.PushMycomTargetUnityAdsMyTargetViewAdSize(L, Mycom.Target.Unity.Ads.MyTargetView.AdSize.Size300x250);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Size728x90"))
                {
                    translator.PushMycomTargetUnityAdsMyTargetViewAdSize(L, Mycom.Target.Unity.Ads.MyTargetView.AdSize.Size728x90);
                }
                else
                {
                    return LuaAPI.luaL_error(L, "invalid string for Mycom.Target.Unity.Ads.MyTargetView.AdSize!");
                }
            }
            else
            {
                // Passing a table, for example, reports its LuaTypes value in the message.
                return LuaAPI.luaL_error(L, "invalid lua type for Mycom.Target.Unity.Ads.MyTargetView.AdSize! Expect number or string, got + " + lua_type);
            }
            
            // Reached only after a push, so exactly one value is on top for Lua.
            return 1;
        }
		
		
		
		
    }
}
