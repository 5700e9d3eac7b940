/*
 * Lua bindings for nine enums: six from the Battle namespace (pool type, barrack type, unit team,
 * unit tag, target rule and weapon trigger type) and three Watcher enums (group type, sort type
 * and button state), all built the same way. Each wrap's __Register fetches the ObjectTranslator
 * for the given Lua state and registers the enum type with no instance members. It then fills the
 * type's class table with one entry per named value plus a __CastFrom function. __CastFrom reads
 * its first Lua argument: a number is cast directly to the enum, a string is matched against the
 * registered names, and anything else ends in a Lua error.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static methods and keeps no fields, so every call looks up its translator afresh
    /// from the Lua state pointer it is given.
    /// </summary>
    public class BattlePoolTypeWrap 
    {
	    /// <summary>
	    /// Builds the Lua class table for Battle.PoolType on state L: object registration first,
	    /// then the class table with three named values and __CastFrom.
	    /// </summary>
	    public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// All member counts are zero, and EndObjectRegister gets null for every member array,
			// because an enum value exposes no methods, getters or setters to Lua.
			Utils.BeginObjectRegister(typeof(Battle.PoolType), L, translator, 0, 0, 0, 0,-1);
			Utils.EndObjectRegister(typeof(Battle.PoolType), L, translator, null, null,
			    null, null, null);

			// The 4 equals what is added below: Effect, UI and Sound plus __CastFrom. Adding a
			// member to the enum means adding a RegisterObject line here and a string branch in
			// __CastFrom, and keeping this count in step.
			Utils.BeginClassRegister(typeof(Battle.PoolType), L, null, 4, 0, 0);
			// Each value is stored in the class table at CLS_IDX under its exact member name, so
			// Lua reads it as a field of that table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Effect", Battle.PoolType.Effect);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UI", Battle.PoolType.UI);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Sound", Battle.PoolType.Sound);
			
			
			// __CastFrom sits in the same class table as the named values, so Lua reaches it the
			// same way.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            // Closes the table opened by BeginClassRegister; every RegisterObject and RegisterFunc
            // call must come before this line.
            Utils.EndClassRegister(typeof(Battle.PoolType), L, translator);
        }

        /// <summary>
        /// Marks the method as a native callback, which AOT-compiled platforms need when a static
        /// C# method is handed to Lua as a lua_CSFunction.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Stack index 1 is the first argument of the Lua call, and its Lua type alone decides
            // which branch runs.
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // The integer is cast straight to the enum with no membership check, so
                // __CastFrom(7) yields a PoolType holding 7 even when no named member has that
                // value.
                translator.PushBattlePoolType(L, (Battle.PoolType)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                {
                    // The names are tested in order. For "UI", the Effect test fails, the second
                    // test matches, and PoolType.UI is pushed.
                    if (LuaAPI.xlua_is_eq_str(L, 1, "Effect")) 
                    {
                        translator.PushBattlePoolType(L, Battle.PoolType.Effect);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "UI")) 
                    {
                        translator.PushBattlePoolType(L, Battle.PoolType.UI);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Sound")) 
                    {
                        translator.PushBattlePoolType(L, Battle.PoolType.Sound);
                    }
                    else
                    {
                        // A misspelled or unknown name ends the call here with a Lua error;
                        // nothing is pushed.
                        return LuaAPI.luaL_error(L, "invalid string for Battle.PoolType!");
                    }
                }
            }
            else
            {
                // Booleans, nil, tables and other non-number, non-string arguments end here, and
                // the message appends the LuaTypes name of what was passed.
                return LuaAPI.luaL_error(L, "invalid lua type for Battle.PoolType! Expect number or string, got + " + lua_type);
            }
            
            // Reports one result to Lua: the enum value pushed by whichever branch ran.
            return 1;
        }
    }
    
    /// <summary>
    /// Wraps Battle.BarrackType with the same layout as the PoolType wrap; its names are Melee,
    /// Range and Air.
    /// </summary>
    public class BattleBarrackTypeWrap 
    {
	    public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Registers the type with no instance members, because an enum value has nothing
			// callable on the Lua side.
			Utils.BeginObjectRegister(typeof(Battle.BarrackType), L, translator, 0, 0, 0, 0,-1);
			Utils.EndObjectRegister(typeof(Battle.BarrackType), L, translator, null, null,
			    null, null, null);

			// The 4 counts Melee, Range, Air and __CastFrom, and must match the RegisterObject and
			// RegisterFunc calls that follow.
			Utils.BeginClassRegister(typeof(Battle.BarrackType), L, null, 4, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Melee", Battle.BarrackType.Melee);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Range", Battle.BarrackType.Range);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Air", Battle.BarrackType.Air);
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            // Finalizes the class table; the three names and __CastFrom above have to be
            // registered before this point.
            Utils.EndClassRegister(typeof(Battle.BarrackType), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Only the type of the first argument is inspected; any extra arguments are ignored.
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // For __CastFrom(2), the integer is cast without lookup. Which member results
                // depends on the enum's numeric values, not on the order of the names registered
                // above.
                translator.PushBattleBarrackType(L, (Battle.BarrackType)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                {
                    // "Air" fails the Melee and Range tests and matches the third, pushing
                    // BarrackType.Air.
                    if (LuaAPI.xlua_is_eq_str(L, 1, "Melee")) 
                    {
                        translator.PushBattleBarrackType(L, Battle.BarrackType.Melee);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Range")) 
                    {
                        translator.PushBattleBarrackType(L, Battle.BarrackType.Range);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Air")) 
                    {
                        translator.PushBattleBarrackType(L, Battle.BarrackType.Air);
                    }
                    else
                    {
                        // Any string outside Melee, Range and Air stops here with a Lua error
                        // naming the type.
                        return LuaAPI.luaL_error(L, "invalid string for Battle.BarrackType!");
                    }
                }
            }
            else
            {
                // Reached for every Lua type other than number and string, for example a table
                // passed by mistake.
                return LuaAPI.luaL_error(L, "invalid lua type for Battle.BarrackType! Expect number or string, got + " + lua_type);
            }
            
            // One value was pushed by one of the branches above, so one result is returned.
            return 1;
        }
    }
    
    /// <summary>
    /// Wraps Battle.UnitTeam, whose four names include None, so Lua can refer to the no-team value
    /// by name.
    /// </summary>
    public class BattleUnitTeamWrap 
    {
	    public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Battle.UnitTeam), L, translator, 0, 0, 0, 0,-1);
			Utils.EndObjectRegister(typeof(Battle.UnitTeam), L, translator, null, null,
			    null, null, null);

			// The 5 counts None, Enemy, Friend and Satellite plus __CastFrom.
			Utils.BeginClassRegister(typeof(Battle.UnitTeam), L, null, 5, 0, 0);
			// None is registered like every other member, so Lua can reach it both by name and
			// through __CastFrom("None").
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "None", Battle.UnitTeam.None);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Enemy", Battle.UnitTeam.Enemy);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Friend", Battle.UnitTeam.Friend);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Satellite", Battle.UnitTeam.Satellite);
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            // Ends class registration after all four values and the cast function are in place.
            Utils.EndClassRegister(typeof(Battle.UnitTeam), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // A numeric team id is cast as-is, so any integer becomes a UnitTeam, named or
                // not.
                translator.PushBattleUnitTeam(L, (Battle.UnitTeam)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                {
                    // Four exact-name tests run in registration order; "Satellite" is reached only
                    // after the first three fail.
                    if (LuaAPI.xlua_is_eq_str(L, 1, "None")) 
                    {
                        translator.PushBattleUnitTeam(L, Battle.UnitTeam.None);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Enemy")) 
                    {
                        translator.PushBattleUnitTeam(L, Battle.UnitTeam.Enemy);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Friend")) 
                    {
                        translator.PushBattleUnitTeam(L, Battle.UnitTeam.Friend);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Satellite")) 
                    {
                        translator.PushBattleUnitTeam(L, Battle.UnitTeam.Satellite);
                    }
                    else
                    {
                        // A string that is not one of the four team names raises this error
                        // instead of falling back to None.
                        return LuaAPI.luaL_error(L, "invalid string for Battle.UnitTeam!");
                    }
                }
            }
            else
            {
                // Non-number, non-string input ends here; the message names the LuaTypes value
                // that was received.
                return LuaAPI.luaL_error(L, "invalid lua type for Battle.UnitTeam! Expect number or string, got + " + lua_type);
            }
            
            // One result is left for Lua: the UnitTeam value from the number or string branch.
            return 1;
        }
    }
    
    /// <summary>
    /// Wraps Battle.UnitTag, the largest enum in this file, with eighteen names exposed to Lua.
    /// </summary>
    public class BattleUnitTagWrap 
    {
	    public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Battle.UnitTag), L, translator, 0, 0, 0, 0,-1);
			Utils.EndObjectRegister(typeof(Battle.UnitTag), L, translator, null, null,
			    null, null, null);

			// The 19 counts the 18 tag names registered below plus __CastFrom. Adding or removing
			// a tag means changing this count, the RegisterObject list and the string chain in
			// __CastFrom together.
			Utils.BeginClassRegister(typeof(Battle.UnitTag), L, null, 19, 0, 0);
			// Tags are registered one by one; the names here must match the strings tested in
			// __CastFrom, or a value would be readable as a field but rejected by name.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "None", Battle.UnitTag.None);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Air", Battle.UnitTag.Air);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Land", Battle.UnitTag.Land);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Invisible", Battle.UnitTag.Invisible);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Soldier", Battle.UnitTag.Soldier);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Aura", Battle.UnitTag.Aura);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Hero", Battle.UnitTag.Hero);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Tower", Battle.UnitTag.Tower);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "BlackHouse", Battle.UnitTag.BlackHouse);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Boss", Battle.UnitTag.Boss);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Forcefield", Battle.UnitTag.Forcefield);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Invincible", Battle.UnitTag.Invincible);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Hero8Shield", Battle.UnitTag.Hero8Shield);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Hero9Crystal", Battle.UnitTag.Hero9Crystal);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Hero7", Battle.UnitTag.Hero7);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Hero10ParcloseShield", Battle.UnitTag.Hero10ParcloseShield);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Hero11SummonBee", Battle.UnitTag.Hero11SummonBee);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ImmuneControl", Battle.UnitTag.ImmuneControl);
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            // Finalizes the UnitTag class table once all 18 values and __CastFrom are in it.
            Utils.EndClassRegister(typeof(Battle.UnitTag), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // Any integer passes through unchanged as a UnitTag, so a number that matches no
                // single named tag is still accepted.
                translator.PushBattleUnitTag(L, (Battle.UnitTag)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                {
                    // Up to 18 comparisons run in registration order, so "ImmuneControl", the last
                    // name, is matched only after the 17 earlier names fail.
                    if (LuaAPI.xlua_is_eq_str(L, 1, "None")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.None);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Air")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.Air);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Land")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.Land);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Invisible")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.Invisible);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Soldier")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.Soldier);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Aura")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.Aura);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Hero")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.Hero);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Tower")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.Tower);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "BlackHouse")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.BlackHouse);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Boss")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.Boss);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Forcefield")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.Forcefield);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Invincible")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.Invincible);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Hero8Shield")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.Hero8Shield);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Hero9Crystal")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.Hero9Crystal);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Hero7")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.Hero7);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Hero10ParcloseShield")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.Hero10ParcloseShield);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Hero11SummonBee")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.Hero11SummonBee);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "ImmuneControl")) 
                    {
                        translator.PushBattleUnitTag(L, Battle.UnitTag.ImmuneControl);
                    }
                    else
                    {
                        // A name outside the 18 tags, including one with different letter case
                        // from the member name, ends here.
                        return LuaAPI.luaL_error(L, "invalid string for Battle.UnitTag!");
                    }
                }
            }
            else
            {
                // Every Lua type other than number and string, such as a boolean or nil, raises
                // this error with its LuaTypes name appended.
                return LuaAPI.luaL_error(L, "invalid lua type for Battle.UnitTag! Expect number or string, got + " + lua_type);
            }
            
            // Returns the single pushed UnitTag.
            return 1;
        }
    }
    
    /// <summary>
    /// Wraps Battle.TargetRule with five named rules, one of which is None.
    /// </summary>
    public class BattleTargetRuleWrap 
    {
	    public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Battle.TargetRule), L, translator, 0, 0, 0, 0,-1);
			Utils.EndObjectRegister(typeof(Battle.TargetRule), L, translator, null, null,
			    null, null, null);

			// The 6 counts None, Nearest, AirFirst, AirLast and Farthest plus __CastFrom.
			Utils.BeginClassRegister(typeof(Battle.TargetRule), L, null, 6, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "None", Battle.TargetRule.None);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Nearest", Battle.TargetRule.Nearest);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "AirFirst", Battle.TargetRule.AirFirst);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "AirLast", Battle.TargetRule.AirLast);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Farthest", Battle.TargetRule.Farthest);
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            // Ends registration; all five rule names and __CastFrom are now fields of the class
            // table.
            Utils.EndClassRegister(typeof(Battle.TargetRule), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // A numeric rule is cast without validation, so an out-of-range integer still
                // produces a TargetRule value.
                translator.PushBattleTargetRule(L, (Battle.TargetRule)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                {
                    // Five name tests in order; "Farthest" is checked last, after None, Nearest,
                    // AirFirst and AirLast.
                    if (LuaAPI.xlua_is_eq_str(L, 1, "None")) 
                    {
                        translator.PushBattleTargetRule(L, Battle.TargetRule.None);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Nearest")) 
                    {
                        translator.PushBattleTargetRule(L, Battle.TargetRule.Nearest);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "AirFirst")) 
                    {
                        translator.PushBattleTargetRule(L, Battle.TargetRule.AirFirst);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "AirLast")) 
                    {
                        translator.PushBattleTargetRule(L, Battle.TargetRule.AirLast);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Farthest")) 
                    {
                        translator.PushBattleTargetRule(L, Battle.TargetRule.Farthest);
                    }
                    else
                    {
                        // An unknown rule name raises this error rather than defaulting to None.
                        return LuaAPI.luaL_error(L, "invalid string for Battle.TargetRule!");
                    }
                }
            }
            else
            {
                // Any argument that is neither a number nor a string ends the call here.
                return LuaAPI.luaL_error(L, "invalid lua type for Battle.TargetRule! Expect number or string, got + " + lua_type);
            }
            
            // One pushed TargetRule is returned to Lua.
            return 1;
        }
    }
    
    /// <summary>
    /// Wraps Battle.WeaponTriggerType, the smallest enum here, with two named values.
    /// </summary>
    public class BattleWeaponTriggerTypeWrap 
    {
	    public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Battle.WeaponTriggerType), L, translator, 0, 0, 0, 0,-1);
			Utils.EndObjectRegister(typeof(Battle.WeaponTriggerType), L, translator, null, null,
			    null, null, null);

			// The 3 counts Cd and NormalAttack plus __CastFrom.
			Utils.BeginClassRegister(typeof(Battle.WeaponTriggerType), L, null, 3, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Cd", Battle.WeaponTriggerType.Cd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "NormalAttack", Battle.WeaponTriggerType.NormalAttack);
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            // Closes the class table after its three entries.
            Utils.EndClassRegister(typeof(Battle.WeaponTriggerType), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // As in the other wraps, the integer is cast directly, so numbers other than those
                // of Cd and NormalAttack are accepted too.
                translator.PushBattleWeaponTriggerType(L, (Battle.WeaponTriggerType)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                {
                    // With only two names, any other string fails both tests and reaches the error
                    // branch after two comparisons.
                    if (LuaAPI.xlua_is_eq_str(L, 1, "Cd")) 
                    {
                        translator.PushBattleWeaponTriggerType(L, Battle.WeaponTriggerType.Cd);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "NormalAttack")) 
                    {
                        translator.PushBattleWeaponTriggerType(L, Battle.WeaponTriggerType.NormalAttack);
                    }
                    else
                    {
                        // Raised for strings other than "Cd" and "NormalAttack".
                        return LuaAPI.luaL_error(L, "invalid string for Battle.WeaponTriggerType!");
                    }
                }
            }
            else
            {
                // Raised for argument types other than number and string.
                return LuaAPI.luaL_error(L, "invalid lua type for Battle.WeaponTriggerType! Expect number or string, got + " + lua_type);
            }
            
            // Returns the single WeaponTriggerType pushed above.
            return 1;
        }
    }
    
    /// <summary>
    /// Exposes DrareRia.MVVM.Watcher.GroupType to Lua. Names are used as they stand in the enum.
    /// </summary>
    public class DrareRiaMVVMWatcherGroupTypeWrap 
    {
	    /// <summary>
	    /// Follows the same two-phase registration as the Battle wraps, applied to
	    /// Watcher.GroupType with OSA, Find and Clone.
	    /// </summary>
	    public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(DrareRia.MVVM.Watcher.GroupType), L, translator, 0, 0, 0, 0,-1);
			Utils.EndObjectRegister(typeof(DrareRia.MVVM.Watcher.GroupType), L, translator, null, null,
			    null, null, null);

			// The 4 counts OSA, Find and Clone plus __CastFrom.
			Utils.BeginClassRegister(typeof(DrareRia.MVVM.Watcher.GroupType), L, null, 4, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "OSA", DrareRia.MVVM.Watcher.GroupType.OSA);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Find", DrareRia.MVVM.Watcher.GroupType.Find);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Clone", DrareRia.MVVM.Watcher.GroupType.Clone);
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            // Seals the GroupType class table after its four entries.
            Utils.EndClassRegister(typeof(DrareRia.MVVM.Watcher.GroupType), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // An integer is cast to GroupType as-is, without checking it against OSA, Find or
                // Clone.
                translator.PushDrareRiaMVVMWatcherGroupType(L, (DrareRia.MVVM.Watcher.GroupType)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                {
                    // Three exact-name tests; "Clone" matches only after OSA and Find fail.
                    if (LuaAPI.xlua_is_eq_str(L, 1, "OSA")) 
                    {
                        translator.PushDrareRiaMVVMWatcherGroupType(L, DrareRia.MVVM.Watcher.GroupType.OSA);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Find")) 
                    {
                        translator.PushDrareRiaMVVMWatcherGroupType(L, DrareRia.MVVM.Watcher.GroupType.Find);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Clone")) 
                    {
                        translator.PushDrareRiaMVVMWatcherGroupType(L, DrareRia.MVVM.Watcher.GroupType.Clone);
                    }
                    else
                    {
                        // Any other string raises this error, and no value is pushed.
                        return LuaAPI.luaL_error(L, "invalid string for DrareRia.MVVM.Watcher.GroupType!");
                    }
                }
            }
            else
            {
                // Raised for any argument type other than number or string.
                return LuaAPI.luaL_error(L, "invalid lua type for DrareRia.MVVM.Watcher.GroupType! Expect number or string, got + " + lua_type);
            }
            
            // One GroupType result is returned.
            return 1;
        }
    }
    
    /// <summary>
    /// Exposes DrareRia.MVVM.Watcher.SortType to Lua, including None as a convertible name.
    /// </summary>
    public class DrareRiaMVVMWatcherSortTypeWrap 
    {
	    /// <summary>
	    /// Registers Watcher.SortType in the same order as the wraps above: object registration,
	    /// then the class table.
	    /// </summary>
	    public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(DrareRia.MVVM.Watcher.SortType), L, translator, 0, 0, 0, 0,-1);
			Utils.EndObjectRegister(typeof(DrareRia.MVVM.Watcher.SortType), L, translator, null, null,
			    null, null, null);

			// The 4 counts None, Asc and Desc plus __CastFrom.
			Utils.BeginClassRegister(typeof(DrareRia.MVVM.Watcher.SortType), L, null, 4, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "None", DrareRia.MVVM.Watcher.SortType.None);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Asc", DrareRia.MVVM.Watcher.SortType.Asc);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Desc", DrareRia.MVVM.Watcher.SortType.Desc);
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            // Ends class registration for SortType.
            Utils.EndClassRegister(typeof(DrareRia.MVVM.Watcher.SortType), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // For __CastFrom(1), the integer is cast directly. Whether that is Asc depends on
                // the enum's numeric values, which do not appear here.
                translator.PushDrareRiaMVVMWatcherSortType(L, (DrareRia.MVVM.Watcher.SortType)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                {
                    // "None" is tested first, then "Asc", then "Desc"; the first exact match is
                    // pushed.
                    if (LuaAPI.xlua_is_eq_str(L, 1, "None")) 
                    {
                        translator.PushDrareRiaMVVMWatcherSortType(L, DrareRia.MVVM.Watcher.SortType.None);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Asc")) 
                    {
                        translator.PushDrareRiaMVVMWatcherSortType(L, DrareRia.MVVM.Watcher.SortType.Asc);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Desc")) 
                    {
                        translator.PushDrareRiaMVVMWatcherSortType(L, DrareRia.MVVM.Watcher.SortType.Desc);
                    }
                    else
                    {
                        // A string outside None, Asc and Desc ends here with a Lua error.
                        return LuaAPI.luaL_error(L, "invalid string for DrareRia.MVVM.Watcher.SortType!");
                    }
                }
            }
            else
            {
                // Non-number, non-string arguments end here, with the received LuaTypes appended
                // to the message.
                return LuaAPI.luaL_error(L, "invalid lua type for DrareRia.MVVM.Watcher.SortType! Expect number or string, got + " + lua_type);
            }
            
            // Returns the one SortType value pushed by the branch that ran.
            return 1;
        }
    }
    
    /// <summary>
    /// Exposes DrareRia.MVVM.Watcher.ButtonState to Lua as named values plus __CastFrom.
    /// </summary>
    public class DrareRiaMVVMWatcherButtonStateWrap 
    {
	    /// <summary>
	    /// Registers Watcher.ButtonState with no instance members, and with Normal, Gray and Hidden
	    /// as class-table fields.
	    /// </summary>
	    public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(DrareRia.MVVM.Watcher.ButtonState), L, translator, 0, 0, 0, 0,-1);
			Utils.EndObjectRegister(typeof(DrareRia.MVVM.Watcher.ButtonState), L, translator, null, null,
			    null, null, null);

			// The 4 counts Normal, Gray and Hidden plus __CastFrom.
			Utils.BeginClassRegister(typeof(DrareRia.MVVM.Watcher.ButtonState), L, null, 4, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Normal", DrareRia.MVVM.Watcher.ButtonState.Normal);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Gray", DrareRia.MVVM.Watcher.ButtonState.Gray);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Hidden", DrareRia.MVVM.Watcher.ButtonState.Hidden);
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            // Closes the ButtonState class table after its four entries.
            Utils.EndClassRegister(typeof(DrareRia.MVVM.Watcher.ButtonState), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // A numeric state is cast without a range check, so any integer becomes a
                // ButtonState.
                translator.PushDrareRiaMVVMWatcherButtonState(L, (DrareRia.MVVM.Watcher.ButtonState)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                {
                    // For "Hidden", the Normal and Gray tests fail and the third pushes
                    // ButtonState.Hidden.
                    if (LuaAPI.xlua_is_eq_str(L, 1, "Normal")) 
                    {
                        translator.PushDrareRiaMVVMWatcherButtonState(L, DrareRia.MVVM.Watcher.ButtonState.Normal);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Gray")) 
                    {
                        translator.PushDrareRiaMVVMWatcherButtonState(L, DrareRia.MVVM.Watcher.ButtonState.Gray);
                    }
                    else if (LuaAPI.xlua_is_eq_str(L, 1, "Hidden")) 
                    {
                        translator.PushDrareRiaMVVMWatcherButtonState(L, DrareRia.MVVM.Watcher.ButtonState.Hidden);
                    }
                    else
                    {
                        // Any other string, such as a name not among the three states, raises this
                        // error.
                        return LuaAPI.luaL_error(L, "invalid string for DrareRia.MVVM.Watcher.ButtonState!");
                    }
                }
            }
            else
            {
                // Reached for every Lua type except number and string.
                return LuaAPI.luaL_error(L, "invalid lua type for DrareRia.MVVM.Watcher.ButtonState! Expect number or string, got + " + lua_type);
            }
            
            // One ButtonState value is left on the stack as the call's single result.
            return 1;
        }
    }
    
}
