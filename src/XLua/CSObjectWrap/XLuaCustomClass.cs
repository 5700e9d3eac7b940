/*
 * Exposes several enum types to Lua through xLua wrapper classes, one class per enum. Each
 * __Register call gives the enum an empty instance metatable, then fills a class table with the
 * enum's named values and a __CastFrom function. __CastFrom turns a Lua number or string at stack
 * index 1 into a boxed enum value and pushes it back through the ObjectTranslator. Registration
 * and conversion both look up the translator for the given Lua state, so a translator must already
 * exist for that state before either runs.
 */
using System;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
/// <summary>
/// Lua-side wrapper for UnityEngine.Rendering.GraphicsDeviceType; every value is listed by name
/// instead of being read from the type at run time.
/// </summary>
public class UnityEngineRenderingGraphicsDeviceTypeWrap 
{
	/// <summary>
	/// Must run against a Lua state whose translator is in ObjectTranslatorPool; the
	/// Begin/Register/End calls work on tables the Begin calls leave on the stack, so their order
	/// cannot change.
	/// </summary>
	public static void __Register(RealStatePtr L)
	{
		// Registration and every later __CastFrom call look up the translator bound to this Lua
		// state.
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		// The zero counts and the null arguments on the next line mean that enum values expose no
		// instance methods, getters or setters to Lua.
		Utils.BeginObjectRegister(typeof(UnityEngine.Rendering.GraphicsDeviceType), L, translator, 0, 0, 0, 0, -1);
		Utils.EndObjectRegister(typeof(UnityEngine.Rendering.GraphicsDeviceType), L, translator, null, null, 
		    null, null, null);

		// Opens the class table that receives the named values and __CastFrom below; it stays open
		// until EndClassRegister.
		Utils.BeginClassRegister(typeof(UnityEngine.Rendering.GraphicsDeviceType), L, null, 25, 0, 0);
		// Each value is stored under its C# name at stack slot -4, which every registration on
		// this class table uses, so Lua code can read it as a field of the class table.
		Utils.RegisterObject(L, translator, -4, "Direct3D11", UnityEngine.Rendering.GraphicsDeviceType.Direct3D11);
		Utils.RegisterObject(L, translator, -4, "Null", UnityEngine.Rendering.GraphicsDeviceType.Null);
		Utils.RegisterObject(L, translator, -4, "OpenGLES2", UnityEngine.Rendering.GraphicsDeviceType.OpenGLES2);
		Utils.RegisterObject(L, translator, -4, "OpenGLES3", UnityEngine.Rendering.GraphicsDeviceType.OpenGLES3);
		Utils.RegisterObject(L, translator, -4, "PlayStation4", UnityEngine.Rendering.GraphicsDeviceType.PlayStation4);
		Utils.RegisterObject(L, translator, -4, "XboxOne", UnityEngine.Rendering.GraphicsDeviceType.XboxOne);
		Utils.RegisterObject(L, translator, -4, "Metal", UnityEngine.Rendering.GraphicsDeviceType.Metal);
		Utils.RegisterObject(L, translator, -4, "OpenGLCore", UnityEngine.Rendering.GraphicsDeviceType.OpenGLCore);
		Utils.RegisterObject(L, translator, -4, "Direct3D12", UnityEngine.Rendering.GraphicsDeviceType.Direct3D12);
		Utils.RegisterObject(L, translator, -4, "Vulkan", UnityEngine.Rendering.GraphicsDeviceType.Vulkan);
		Utils.RegisterObject(L, translator, -4, "Switch", UnityEngine.Rendering.GraphicsDeviceType.Switch);
		Utils.RegisterObject(L, translator, -4, "XboxOneD3D12", UnityEngine.Rendering.GraphicsDeviceType.XboxOneD3D12);
		Utils.RegisterObject(L, translator, -4, "GameCoreXboxOne", UnityEngine.Rendering.GraphicsDeviceType.GameCoreXboxOne);
		Utils.RegisterObject(L, translator, -4, "GameCoreXboxSeries", UnityEngine.Rendering.GraphicsDeviceType.GameCoreXboxSeries);
		Utils.RegisterObject(L, translator, -4, "PlayStation5", UnityEngine.Rendering.GraphicsDeviceType.PlayStation5);
		Utils.RegisterObject(L, translator, -4, "PlayStation5NGGC", UnityEngine.Rendering.GraphicsDeviceType.PlayStation5NGGC);
		
		// __CastFrom sits beside the value fields, so Lua code calls it on the class table to
		// convert raw numbers or names.
		Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
		// Closes the class table; anything registered after this point would not land in it.
		Utils.EndClassRegister(typeof(UnityEngine.Rendering.GraphicsDeviceType), L, translator);
	}
	
	
	/// <summary>
	/// The attribute allows this static method to be passed to native Lua as a callback under
	/// ahead-of-time compilation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
	private static int __CastFrom(RealStatePtr L)
	{
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);

        // Only argument 1 is read; any extra arguments are ignored.
        var lua_type = LuaDLL.Lua.lua_type(L, 1);
        if (lua_type == LuaTypes.LUA_TNUMBER)
        {
            // A C# cast from an integer to an enum does not check that the number names a member,
            // so a number without a name still comes back as a value of the enum.
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)LuaDLL.Lua.xlua_tointeger(L, 1));
        }
        else if(lua_type == LuaTypes.LUA_TSTRING)
        {
			// The string is tested against each name in turn, and the first one that matches is
			// pushed.
			if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Direct3D11"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.Direct3D11);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Null"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.Null);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "OpenGLES2"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.OpenGLES2);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "OpenGLES3"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.OpenGLES3);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "PlayStation4"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.PlayStation4);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "XboxOne"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.XboxOne);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Metal"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.Metal);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "OpenGLCore"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.OpenGLCore);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Direct3D12"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.Direct3D12);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Vulkan"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.Vulkan);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Switch"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.Switch);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "XboxOneD3D12"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.XboxOneD3D12);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "GameCoreXboxOne"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.GameCoreXboxOne);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "GameCoreXboxSeries"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.GameCoreXboxSeries);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "PlayStation5"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.PlayStation5);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "PlayStation5NGGC"))
        	{
            translator.PushUnityEngineRenderingGraphicsDeviceType(L, (UnityEngine.Rendering.GraphicsDeviceType)UnityEngine.Rendering.GraphicsDeviceType.PlayStation5NGGC);
        	}
            else
            {
			    // A string matching none of the listed names raises a Lua error. Returning the
			    // result of luaL_error follows the Lua C-function convention.
			    return LuaDLL.Lua.luaL_error(L, "invalid string for UnityEngine.Rendering.GraphicsDeviceType!");
            }
        }
        else
        {
            // Tables, booleans, nil and other non-number, non-string arguments end up here, and
            // the numeric Lua type code is appended to the message.
            return LuaDLL.Lua.luaL_error(L, "invalid lua type for UnityEngine.Rendering.GraphicsDeviceType! Expect number or string, got + " + lua_type);
        }

        // On success exactly one value, the converted enum, has been pushed for the Lua caller.
        return 1;
	}
	
	
}

/// <summary>
/// Wrapper for CameraState, which is registered with a single named value.
/// </summary>
public class CameraStateWrap 
{
	public static void __Register(RealStatePtr L)
	{
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		Utils.BeginObjectRegister(typeof(CameraState), L, translator, 0, 0, 0, 0, -1);
		Utils.EndObjectRegister(typeof(CameraState), L, translator, null, null, 
		    null, null, null);

		// The count 2 equals the one value, none, plus __CastFrom, both registered below.
		Utils.BeginClassRegister(typeof(CameraState), L, null, 2, 0, 0);
		Utils.RegisterObject(L, translator, -4, "none", CameraState.none);
		
		Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
		Utils.EndClassRegister(typeof(CameraState), L, translator);
	}
	
	
	[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
	private static int __CastFrom(RealStatePtr L)
	{
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);

        var lua_type = LuaDLL.Lua.lua_type(L, 1);
        if (lua_type == LuaTypes.LUA_TNUMBER)
        {
            // Any integer is accepted here, even though only the name none is registered.
            translator.PushCameraState(L, (CameraState)LuaDLL.Lua.xlua_tointeger(L, 1));
        }
        else if(lua_type == LuaTypes.LUA_TSTRING)
        {
			// none is the only string this conversion accepts.
			if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "none"))
        	{
            translator.PushCameraState(L, (CameraState)CameraState.none);
        	}
            else
            {
			    // Every string other than none fails with this error.
			    return LuaDLL.Lua.luaL_error(L, "invalid string for CameraState!");
            }
        }
        else
        {
            return LuaDLL.Lua.luaL_error(L, "invalid lua type for CameraState! Expect number or string, got + " + lua_type);
        }

        // One result is left on the Lua stack for the caller.
        return 1;
	}
	
	
}

/// <summary>
/// Wrapper for Battle.AimState, with four named values listed explicitly.
/// </summary>
public class BattleAimStateWrap 
{
	public static void __Register(RealStatePtr L)
	{
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		Utils.BeginObjectRegister(typeof(Battle.AimState), L, translator, 0, 0, 0, 0, -1);
		Utils.EndObjectRegister(typeof(Battle.AimState), L, translator, null, null, 
		    null, null, null);

		// The count 5 equals the four AimState values plus __CastFrom.
		Utils.BeginClassRegister(typeof(Battle.AimState), L, null, 5, 0, 0);
		Utils.RegisterObject(L, translator, -4, "Null", Battle.AimState.Null);
		Utils.RegisterObject(L, translator, -4, "InRange", Battle.AimState.InRange);
		Utils.RegisterObject(L, translator, -4, "OutRange", Battle.AimState.OutRange);
		Utils.RegisterObject(L, translator, -4, "Forbid", Battle.AimState.Forbid);
		
		Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
		Utils.EndClassRegister(typeof(Battle.AimState), L, translator);
	}
	
	
	[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
	private static int __CastFrom(RealStatePtr L)
	{
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);

        var lua_type = LuaDLL.Lua.lua_type(L, 1);
        if (lua_type == LuaTypes.LUA_TNUMBER)
        {
            // For example, __CastFrom(2) pushes the AimState whose underlying number is 2, whether
            // or not a name exists for it.
            translator.PushBattleAimState(L, (Battle.AimState)LuaDLL.Lua.xlua_tointeger(L, 1));
        }
        else if(lua_type == LuaTypes.LUA_TSTRING)
        {
			// Both Null and the other three names are matched as strings here, so Lua can write
			// either form.
			if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Null"))
        	{
            translator.PushBattleAimState(L, (Battle.AimState)Battle.AimState.Null);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "InRange"))
        	{
            translator.PushBattleAimState(L, (Battle.AimState)Battle.AimState.InRange);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "OutRange"))
        	{
            translator.PushBattleAimState(L, (Battle.AimState)Battle.AimState.OutRange);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Forbid"))
        	{
            translator.PushBattleAimState(L, (Battle.AimState)Battle.AimState.Forbid);
        	}
            else
            {
			    // Reached when the string is none of Null, InRange, OutRange or Forbid.
			    return LuaDLL.Lua.luaL_error(L, "invalid string for Battle.AimState!");
            }
        }
        else
        {
            return LuaDLL.Lua.luaL_error(L, "invalid lua type for Battle.AimState! Expect number or string, got + " + lua_type);
        }

        // Success path only; the error branches have already returned.
        return 1;
	}
	
	
}

/// <summary>
/// Wrapper for Battle.BattleMode; its values are registered from the enum type rather than from a
/// fixed list.
/// </summary>
public class BattleBattleModeWrap 
{
	public static void __Register(RealStatePtr L)
	{
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		Utils.BeginObjectRegister(typeof(Battle.BattleMode), L, translator, 0, 0, 0, 0, -1);
		Utils.EndObjectRegister(typeof(Battle.BattleMode), L, translator, null, null, 
		    null, null, null);

		// Unlike the explicit wrappers, no RegisterObject lines follow, so the value fields come
		// only from RegisterEnumType.
		Utils.BeginClassRegister(typeof(Battle.BattleMode), L, null, 23, 0, 0);
		// Adding members to the enum needs no change to this wrapper, because the names are taken
		// from the type.
		Utils.RegisterEnumType(L, typeof(Battle.BattleMode));
		
		Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
		Utils.EndClassRegister(typeof(Battle.BattleMode), L, translator);
	}
	
	
	[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
	private static int __CastFrom(RealStatePtr L)
	{
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);

        var lua_type = LuaDLL.Lua.lua_type(L, 1);
        if (lua_type == LuaTypes.LUA_TNUMBER)
        {
            // Numbers take the same unchecked cast as in the explicitly listed wrappers.
            translator.PushBattleBattleMode(L, (Battle.BattleMode)LuaDLL.Lua.xlua_tointeger(L, 1));
        }
        else if(lua_type == LuaTypes.LUA_TSTRING)
        {
				// String conversion goes through the translator rather than a name-by-name
				// comparison, so any name it accepts for the enum is valid here.
				try {
					// On success the converted value is left on top of the stack, which is the
					// single result counted by the final return.
					translator.TranslateToEnumToTop(L, typeof(Battle.BattleMode), 1);
				} catch(Exception e) {
					// A C# exception thrown during conversion is turned into a Lua error carrying
					// the exception text, so the Lua caller sees the failure as a Lua error.
					return LuaDLL.Lua.luaL_error(L, "cast to " + typeof(Battle.BattleMode) + " exception:" + e);
				}
        }
        else
        {
            // Non-number, non-string arguments fail before any conversion is attempted.
            return LuaDLL.Lua.luaL_error(L, "invalid lua type for Battle.BattleMode! Expect number or string, got + " + lua_type);
        }

        return 1;
	}
	
	
}

/// <summary>
/// Wrapper for Battle.UnitType, with six named values listed explicitly.
/// </summary>
public class BattleUnitTypeWrap 
{
	public static void __Register(RealStatePtr L)
	{
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		Utils.BeginObjectRegister(typeof(Battle.UnitType), L, translator, 0, 0, 0, 0, -1);
		Utils.EndObjectRegister(typeof(Battle.UnitType), L, translator, null, null, 
		    null, null, null);

		// The count 7 equals the six UnitType values plus __CastFrom.
		Utils.BeginClassRegister(typeof(Battle.UnitType), L, null, 7, 0, 0);
		Utils.RegisterObject(L, translator, -4, "None", Battle.UnitType.None);
		Utils.RegisterObject(L, translator, -4, "Soldier", Battle.UnitType.Soldier);
		Utils.RegisterObject(L, translator, -4, "Tower", Battle.UnitType.Tower);
		Utils.RegisterObject(L, translator, -4, "TowerMain", Battle.UnitType.TowerMain);
		Utils.RegisterObject(L, translator, -4, "Hero", Battle.UnitType.Hero);
		Utils.RegisterObject(L, translator, -4, "Satellite", Battle.UnitType.Satellite);
		
		Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
		Utils.EndClassRegister(typeof(Battle.UnitType), L, translator);
	}
	
	
	[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
	private static int __CastFrom(RealStatePtr L)
	{
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);

        var lua_type = LuaDLL.Lua.lua_type(L, 1);
        if (lua_type == LuaTypes.LUA_TNUMBER)
        {
            // An integer is cast directly, so Lua code may pass a stored numeric unit type without
            // knowing its name.
            translator.PushBattleUnitType(L, (Battle.UnitType)LuaDLL.Lua.xlua_tointeger(L, 1));
        }
        else if(lua_type == LuaTypes.LUA_TSTRING)
        {
			// Names are compared one after another; putting a new value after Satellite means
			// adding both a RegisterObject line and a branch here.
			if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "None"))
        	{
            translator.PushBattleUnitType(L, (Battle.UnitType)Battle.UnitType.None);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Soldier"))
        	{
            translator.PushBattleUnitType(L, (Battle.UnitType)Battle.UnitType.Soldier);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Tower"))
        	{
            translator.PushBattleUnitType(L, (Battle.UnitType)Battle.UnitType.Tower);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "TowerMain"))
        	{
            translator.PushBattleUnitType(L, (Battle.UnitType)Battle.UnitType.TowerMain);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Hero"))
        	{
            translator.PushBattleUnitType(L, (Battle.UnitType)Battle.UnitType.Hero);
        	}
			else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Satellite"))
        	{
            translator.PushBattleUnitType(L, (Battle.UnitType)Battle.UnitType.Satellite);
        	}
            else
            {
			    // A string outside the six listed names raises this error.
			    return LuaDLL.Lua.luaL_error(L, "invalid string for Battle.UnitType!");
            }
        }
        else
        {
            return LuaDLL.Lua.luaL_error(L, "invalid lua type for Battle.UnitType! Expect number or string, got + " + lua_type);
        }

        // Returns the count of pushed values, which is one.
        return 1;
	}
	
	
}

/// <summary>
/// Wrapper for Battle.BuffType, built the same way as the BattleMode wrapper, with names taken from
/// the type.
/// </summary>
public class BattleBuffTypeWrap 
{
	public static void __Register(RealStatePtr L)
	{
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		Utils.BeginObjectRegister(typeof(Battle.BuffType), L, translator, 0, 0, 0, 0, -1);
		Utils.EndObjectRegister(typeof(Battle.BuffType), L, translator, null, null, 
		    null, null, null);

		Utils.BeginClassRegister(typeof(Battle.BuffType), L, null, 23, 0, 0);
		// All BuffType names come from this call; no explicit value lines follow it.
		Utils.RegisterEnumType(L, typeof(Battle.BuffType));
		
		Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
		Utils.EndClassRegister(typeof(Battle.BuffType), L, translator);
	}
	
	
	[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
	private static int __CastFrom(RealStatePtr L)
	{
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);

        var lua_type = LuaDLL.Lua.lua_type(L, 1);
        if (lua_type == LuaTypes.LUA_TNUMBER)
        {
            // The same unchecked integer cast applies, so numbers read from data tables convert
            // without a name lookup.
            translator.PushBattleBuffType(L, (Battle.BuffType)LuaDLL.Lua.xlua_tointeger(L, 1));
        }
        else if(lua_type == LuaTypes.LUA_TSTRING)
        {
				try {
					// Reads the string at index 1 and pushes the matching BuffType on top of the
					// stack.
					translator.TranslateToEnumToTop(L, typeof(Battle.BuffType), 1);
				} catch(Exception e) {
					// The full exception text, not just its message, is appended to the Lua error.
					return LuaDLL.Lua.luaL_error(L, "cast to " + typeof(Battle.BuffType) + " exception:" + e);
				}
        }
        else
        {
            // Any argument that is neither number nor string is rejected with its Lua type code.
            return LuaDLL.Lua.luaL_error(L, "invalid lua type for Battle.BuffType! Expect number or string, got + " + lua_type);
        }

        // One BuffType value is returned to Lua.
        return 1;
	}
	
	
}


}
