/*
 * Binds the GradientDirection enum nested in TextGradient to Lua via xLua. Lua sees Horizontal,
 * Vertical, LeftUpToRightDown and LeftDownToRightUp as constants on the class table. Lua can also
 * call __CastFrom with a number or one of those names to get a GradientDirection back.
 */
using System;
using UnityEngine;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using XLua;

namespace XLua.CSObjectWrap
{
    public class TextGradientGradientDirectionWrap 	{
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(TextGradient.GradientDirection);
			// No instance members are registered, so a GradientDirection in Lua carries no methods
			// of its own.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			// 5 = 4 directions + __CastFrom.
			Utils.BeginClassRegister(type, L, null, 5, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Horizontal", TextGradient.GradientDirection.Horizontal);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Vertical", TextGradient.GradientDirection.Vertical);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LeftUpToRightDown", TextGradient.GradientDirection.LeftUpToRightDown);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LeftDownToRightUp", TextGradient.GradientDirection.LeftDownToRightUp);
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(IntPtr L)
        {
			// Looked up again here because this callback receives only the state L.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // The integer is cast with no member check, so 7 yields a GradientDirection of 7
                // even if no member has that value.
                translator.PushTextGradientGradientDirection(L, (TextGradient.GradientDirection)LuaAPI.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Each branch compares argument 1 with one exact member name; order does not
                // matter since the names are distinct.
                if(LuaAPI.xlua_is_eq_str(L, 1, "Horizontal"))
                {
                    translator.PushTextGradientGradientDirection(L, TextGradient.GradientDirection.Horizontal);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Vertical"))
                {
                    translator.PushTextGradientGradientDirection(L, TextGradient.GradientDirection.Vertical);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "LeftUpToRightDown"))
                {
                    translator.PushTextGradientGradientDirection(L, TextGradient.GradientDirection.LeftUpToRightDown);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "LeftDownToRightUp"))
                {
                    translator.PushTextGradientGradientDirection(L, TextGradient.GradientDirection.LeftDownToRightUp);
                }
                else
                {
                    // Raises a Lua error for a string outside the four names, such as "Diagonal".
                    return LuaAPI.luaL_error(L, "invalid string for TextGradient.GradientDirection!");
                }
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for TextGradient.GradientDirection! Expect number or string, got + " + lua_type);
            }
            
            // One return value: the GradientDirection just pushed.
            return 1;
        }
		
		
		
		
    }
}
