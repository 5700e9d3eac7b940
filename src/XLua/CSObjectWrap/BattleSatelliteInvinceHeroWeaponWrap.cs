/*
 * Exposes Battle.SatelliteInvinceHeroWeapon to Lua through xLua. __Register puts six methods, six
 * field getters and six field setters on the type's metatable, and adds a constructor on the class
 * table. Every callback follows the same pattern: it finds the translator for the Lua state, takes
 * the instance from stack slot 1, reads any argument from slot 2, calls or touches the C# member,
 * pushes any result, and returns the count of values pushed. Any C# exception is turned into a Lua
 * error that carries the exception text.
 */
using System;
using System.Collections.Generic;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
	public class BattleSatelliteInvinceHeroWeaponWrap
	{
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Type type = typeof(Battle.SatelliteInvinceHeroWeapon);
			// Object registration opens here and closes at EndObjectRegister, and class
			// registration follows it. The six-method, six-getter and six-setter counts passed
			// here match the registrations below, so keep them in step when a member is added or
			// removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 6, 6, 6, -1);

			// The Lua-side names are the C# names. Lua calls these with colon syntax, so the
			// instance lands in slot 1, where every callback looks for it.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Aim", _m_Aim);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CanFire", _m_CanFire);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsStateValid", _m_IsStateValid);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckHaveHero", _m_CheckHaveHero);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Fire", _m_Fire);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopFire", _m_StopFire);

			// Getters and setters share each field name, so Lua reads and writes these members as
			// plain fields on the weapon object.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "firstFireCd", _g_get_firstFireCd);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "satellitePar", _g_get_satellitePar);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "bullet", _g_get_bullet);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "outters", _g_get_outters);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "towerBase", _g_get_towerBase);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "towerGun", _g_get_towerGun);

			Utils.RegisterFunc(L, Utils.SETTER_IDX, "firstFireCd", _s_set_firstFireCd);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "satellitePar", _s_set_satellitePar);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "bullet", _s_set_bullet);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "outters", _s_set_outters);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "towerBase", _s_set_towerBase);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "towerGun", _s_set_towerGun);

			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			// The class table gets __CreateInstance as its constructor, and no static members are
			// exposed.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
		}

		/// <summary>
		/// The attribute lets this static method be handed to native Lua as a callback, which
		/// ahead-of-time builds such as IL2CPP need.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int __CreateInstance(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// Slot 1 holds the class table itself, so a count of one means Lua passed no
				// constructor arguments. Any extra argument skips this branch and ends in the
				// invalid-arguments error below.
				if (LuaAPI.lua_gettop(L) == 1)
				{
					Battle.SatelliteInvinceHeroWeapon instance = new Battle.SatelliteInvinceHeroWeapon();
					translator.Push(L, instance);
					return 1;
				}
			}
			catch (Exception e)
			{
				// luaL_error raises a Lua error and does not return normally, so this return only
				// satisfies the int signature. Concatenating the exception includes its full
				// ToString text, stack trace included.
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to Battle.SatelliteInvinceHeroWeapon constructor!");
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_Aim(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// If slot 1 holds something other than this weapon type, the cast throws and the
				// catch below turns that into a Lua error.
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				int argCount = LuaAPI.lua_gettop(L);

				// Overloads are chosen by argument count. A single slot means only self was
				// passed, so the parameterless Aim is called.
				if (argCount == 1)
				{
					bool result = self.Aim();
					LuaAPI.lua_pushboolean(L, result);
					return 1;
				}
				// With two slots, slot 2 must be convertible to Vector3. A wrong type, or any
				// other count, skips both branches and raises the invalid-arguments error after
				// the try.
				if (argCount == 2 && translator.Assignable<UnityEngine.Vector3>(L, 2))
				{
					UnityEngine.Vector3 lookAt;
					translator.Get(L, 2, out lookAt);
					bool result = self.Aim(lookAt);
					LuaAPI.lua_pushboolean(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to Battle.SatelliteInvinceHeroWeapon.Aim!");
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_CanFire(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				// The boolean is pushed straight onto the stack, and returning 1 tells Lua that
				// one result is waiting there.
				LuaAPI.lua_pushboolean(L, self.CanFire());
				return 1;
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_IsStateValid(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				// Has the same shape as CanFire: one boolean result and no arguments beyond self.
				LuaAPI.lua_pushboolean(L, self.IsStateValid());
				return 1;
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_CheckHaveHero(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				List<Battle.Unit> heroes = self.CheckHaveHero();
				// Whatever CheckHaveHero returns goes to Lua through the translator as the single
				// result.
				translator.Push(L, heroes);
				return 1;
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_Fire(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				self.Fire();
				// Fire produces nothing for Lua, so the callback reports zero results. StopFire
				// below works the same way.
				return 0;
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_StopFire(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				self.StopFire();
				return 0;
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _g_get_firstFireCd(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				// lua_pushnumber takes a double, so the float firstFireCd widens with no loss.
				LuaAPI.lua_pushnumber(L, self.firstFireCd);
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			// The count is returned after the try, so one pushed value is reported only when no
			// exception occurred.
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _g_get_satellitePar(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				// satellitePar is a GameObject, so it goes through the translator's Push instead
				// of the raw Lua API that the number and string fields use.
				translator.Push(L, self.satellitePar);
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _g_get_bullet(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				// bullet is a string and reaches Lua as a Lua string through the raw API.
				LuaAPI.lua_pushstring(L, self.bullet);
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _g_get_outters(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				// outters is a List of Transforms and is handed to Lua through the translator.
				translator.Push(L, self.outters);
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _g_get_towerBase(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				// Lua receives a handle to the Transform whose yaw Aim sets.
				translator.Push(L, self.towerBase);
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _g_get_towerGun(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				// Lua receives a handle to the Transform whose pitch Aim sets.
				translator.Push(L, self.towerGun);
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _s_set_firstFireCd(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				// lua_tonumber yields 0 when slot 2 is neither a number nor a numeric string, so a
				// bad value silently sets firstFireCd to 0 and raises no error. The double is
				// narrowed to float.
				self.firstFireCd = (float)LuaAPI.lua_tonumber(L, 2);
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			// Setters push nothing, so they report zero results.
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _s_set_satellitePar(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				// GetObject converts slot 2 to a GameObject. A Lua nil arrives as null and clears
				// satellitePar.
				self.satellitePar = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _s_set_bullet(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				// lua_tostring follows the Lua C API, so a Lua number in slot 2 is stored as its
				// string form.
				self.bullet = LuaAPI.lua_tostring(L, 2);
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _s_set_outters(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				// The converted list replaces outters as a whole and is not merged into the
				// existing one.
				self.outters = (List<UnityEngine.Transform>)translator.GetObject(L, 2, typeof(List<UnityEngine.Transform>));
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _s_set_towerBase(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				// Replacing towerBase changes which Transform the next Aim call turns and measures
				// from.
				self.towerBase = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _s_set_towerGun(RealStatePtr L)
		{
			try
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Battle.SatelliteInvinceHeroWeapon self = (Battle.SatelliteInvinceHeroWeapon)translator.FastGetCSObj(L, 1);
				// towerGun supplies both the pivot that Aim pitches and the localPosition it
				// measures horizontal distance from, so swapping it changes both.
				self.towerGun = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 0;
		}
	}
}
