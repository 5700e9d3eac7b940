/*
 * Exposes Battle.SatelliteMainTowerBuffWeaponAttr to Lua through xLua. It registers the Reset
 * method, a getter and setter pair for each of the two reload-rate fields, and a no-argument
 * constructor on the class table. Each callback takes the instance from stack slot 1 and, for
 * setters, the new value from slot 2. It then returns the count of values it pushed, and any C#
 * exception becomes a Lua error that carries the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
	public class BattleSatelliteMainTowerBuffWeaponAttrWrap
	{
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Type type = typeof(Battle.SatelliteMainTowerBuffWeaponAttr);
			// One method, two getters and two setters: these counts match the registrations below
			// and must change with them.
			Utils.BeginObjectRegister(type, L, translator, 0, 1, 2, 2, -1);

			// Calling Reset from Lua zeroes reloadSpeedRate and leaves initReloadSpeedRate
			// untouched.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reset", _m_Reset);

			Utils.RegisterFunc(L, Utils.GETTER_IDX, "initReloadSpeedRate", _g_get_initReloadSpeedRate);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "reloadSpeedRate", _g_get_reloadSpeedRate);

			Utils.RegisterFunc(L, Utils.SETTER_IDX, "initReloadSpeedRate", _s_set_initReloadSpeedRate);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "reloadSpeedRate", _s_set_reloadSpeedRate);

			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int __CreateInstance(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// A lone stack slot is the class table, meaning no constructor arguments were
				// given. Both fields then start at 0, the default for a C# float.
				if (LuaAPI.lua_gettop(L) == 1)
				{
					Battle.SatelliteMainTowerBuffWeaponAttr instance = new Battle.SatelliteMainTowerBuffWeaponAttr();
					translator.Push(L, instance);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to Battle.SatelliteMainTowerBuffWeaponAttr constructor!");
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_Reset(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteMainTowerBuffWeaponAttr self = (Battle.SatelliteMainTowerBuffWeaponAttr)translator.FastGetCSObj(L, 1);
				self.Reset();
				// Reset returns nothing, so zero results are reported.
				return 0;
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _g_get_initReloadSpeedRate(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteMainTowerBuffWeaponAttr self = (Battle.SatelliteMainTowerBuffWeaponAttr)translator.FastGetCSObj(L, 1);
				// The float widens to a Lua number without change.
				LuaAPI.lua_pushnumber(L, self.initReloadSpeedRate);
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _g_get_reloadSpeedRate(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteMainTowerBuffWeaponAttr self = (Battle.SatelliteMainTowerBuffWeaponAttr)translator.FastGetCSObj(L, 1);
				LuaAPI.lua_pushnumber(L, self.reloadSpeedRate);
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _s_set_initReloadSpeedRate(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteMainTowerBuffWeaponAttr self = (Battle.SatelliteMainTowerBuffWeaponAttr)translator.FastGetCSObj(L, 1);
				// A non-numeric slot 2 becomes 0 through lua_tonumber, so a mistaken assignment
				// silently zeroes initReloadSpeedRate instead of raising an error.
				self.initReloadSpeedRate = (float)LuaAPI.lua_tonumber(L, 2);
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _s_set_reloadSpeedRate(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteMainTowerBuffWeaponAttr self = (Battle.SatelliteMainTowerBuffWeaponAttr)translator.FastGetCSObj(L, 1);
				// This writes the current rate directly, and the next Reset puts it back to 0.
				self.reloadSpeedRate = (float)LuaAPI.lua_tonumber(L, 2);
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 0;
		}
	}
}
