/*
 * Exposes Battle.UnitMgr to Lua through XLua. __Register fills the type's method, getter and
 * setter tables and its static Instance accessors, and each registered callback runs when Lua uses
 * that name. Each callback finds the ObjectTranslator for the calling Lua state, reads the
 * receiver from stack slot 1 and its arguments from the slots after it, calls the matching UnitMgr
 * member, pushes any result and returns how many values it pushed. Overloaded members are chosen
 * by argument count and per-slot type checks, tried in the order written. Any C# exception is
 * caught and raised in Lua as an error string.
 */
using System;
using XLua;
using System.Collections.Generic;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and no instance state, so the same functions serve every Lua
    /// state; each one looks up that state's translator from the state pointer it receives.
    /// </summary>
    public class BattleUnitMgrWrap
    {
        /// <summary>
        /// Runs once per Lua state before scripts use Battle.UnitMgr. The Begin/End pairs bracket
        /// all registrations, and the sizes passed to each Begin call match the entries registered
        /// between them.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator converts between Lua values and C# objects for this particular state.
			// It is fetched once here and passed to the Begin and End calls.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Battle.UnitMgr);
			// The sizes are, in order, meta-method count, method count, getter count and setter
			// count: 0, 24, 8 and 8, matching the registrations below. Adding or removing a member
			// means updating these numbers.
			Utils.BeginObjectRegister(type, L, translator, 0, 24, 8, 8);
			
			// Each string is the key Lua scripts index with, so it must match the name scripts
			// call, as in mgr:KillAllEnemies().
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "KillAllEnemies", _m_KillAllEnemies);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "KillAllFriends", _m_KillAllFriends);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "KillAllSatellites", _m_KillAllSatellites);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DamageEnemies", _m_DamageEnemies);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetBehaviorPause", _m_SetBehaviorPause);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "MegaMonster1", _m_MegaMonster1);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "MegaMonster2", _m_MegaMonster2);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StunAndVulnerableAllEnemies", _m_StunAndVulnerableAllEnemies);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddEnemy", _m_AddEnemy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddFriend", _m_AddFriend);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveFriend", _m_RemoveFriend);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FindUnits", _m_FindUnits);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddSatellite", _m_AddSatellite);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveSatellite", _m_RemoveSatellite);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FindUnit", _m_FindUnit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FindLowHealthUnit", _m_FindLowHealthUnit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FindHero7SummonCount", _m_FindHero7SummonCount);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FindHealthRateLowerCount", _m_FindHealthRateLowerCount);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveEnemy", _m_RemoveEnemy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartCheckGameWin", _m_StartCheckGameWin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartCheckGameLose", _m_StartCheckGameLose);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopCheck", _m_StopCheck);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetDieTowersUid", _m_GetDieTowersUid);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "MostSerriedEnemy", _m_MostSerriedEnemy);
			
			
			// Getters and setters are registered in matching pairs, so all eight fields can be
			// both read and assigned from Lua.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "friends", _g_get_friends);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "enemies", _g_get_enemies);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "satellites", _g_get_satellites);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "totalTaunt", _g_get_totalTaunt);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bossUnit", _g_get_bossUnit);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "deadTowers", _g_get_deadTowers);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dieTowers", _g_get_dieTowers);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "checkDamage", _g_get_checkDamage);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "friends", _s_set_friends);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "enemies", _s_set_enemies);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "satellites", _s_set_satellites);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "totalTaunt", _s_set_totalTaunt);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bossUnit", _s_set_bossUnit);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "deadTowers", _s_set_deadTowers);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dieTowers", _s_set_dieTowers);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "checkDamage", _s_set_checkDamage);
            
			
			// The null arguments pass no extra indexer or base-type handlers for instances.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Class registration makes the type callable from Lua as a constructor through
		    // __CreateInstance and attaches the static Instance getter and setter.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 1);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Instance", _g_get_Instance);
			
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "Instance", _s_set_Instance);
            
			Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// MonoPInvokeCallback marks the method as one that native Lua code calls back into, which
        /// AOT platforms such as IL2CPP need for static callbacks handed to native code.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// A constructor call arrives with one stack slot, which holds the class table the
				// call went through. So UnitMgr() with no arguments gives a top of 1, and any
				// extra argument skips this branch and falls through to the error below.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					// Each constructor call builds a new UnitMgr, separate from whatever the
					// static Instance holds.
					Battle.UnitMgr gen_ret = new Battle.UnitMgr();
					translator.Push(L, gen_ret);
                    
					// Returns 1 because exactly one value, the new object, was pushed.
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				// The concatenation calls the exception's ToString, so the Lua error text carries
				// the exception type, message and stack trace.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.UnitMgr constructor!");
            
        }
        
		
        
		
        
        
        
        /// <summary>
        /// Called from Lua as mgr:KillAllEnemies(). The colon syntax puts mgr in slot 1, and no
        /// other slot is read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_KillAllEnemies(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                // FastGetCSObj resolves slot 1 to the C# object behind the Lua value. If the
                // receiver is not a UnitMgr, the cast or the call throws, and the catch reports it
                // as a Lua error.
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
            
                gen_to_be_invoked.KillAllEnemies(  );
                
                
                
                // Returns 0 because a void method pushes nothing, so the Lua call yields no
                // values.
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as KillAllEnemies: receiver only, no arguments, no result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_KillAllFriends(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
            
                gen_to_be_invoked.KillAllFriends(  );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Receiver-only call with no result, built like the two above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_KillAllSatellites(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
            
                gen_to_be_invoked.KillAllSatellites(  );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads slots 2 and 3 in fixed positions with no count check. For example,
        /// mgr:DamageEnemies(team, 0.5) reads team from slot 2 and 0.5 from slot 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DamageEnemies(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
                
                    // translator.Get with an out parameter converts the Lua value in slot 2 into a
                    // UnitTeam value.
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    // lua_tonumber gives 0 for a missing or non-numeric argument, so an omitted
                    // percent reaches DamageEnemies as 0. The double is narrowed to float, so 0.1
                    // arrives as the nearest float value.
                    float percent = (float)LuaAPI.lua_tonumber(L, 3);
                    
                        float gen_ret = gen_to_be_invoked.DamageEnemies( selfTeam, percent );
                        // The float result is widened back to a Lua number. Return 1 tells Lua
                        // that one value was pushed.
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes one flag in slot 2 and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetBehaviorPause(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
                
                    // lua_toboolean treats only nil and false as false. So 0 or an empty string
                    // passed from Lua means true, and an omitted argument means false.
                    bool isPause = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.SetBehaviorPause( isPause );
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads six arguments in fixed order from slots 2 to 7: team, position vector, radius,
        /// damage and two times. Numeric slots left out become 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_MegaMonster1(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
                
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    // The Vector3 in slot 3 is unpacked into a struct value through Get.
                    UnityEngine.Vector3 postion;translator.Get(L, 3, out postion);
                    float radius = (float)LuaAPI.lua_tonumber(L, 4);
                    float damage = (float)LuaAPI.lua_tonumber(L, 5);
                    float playTime = (float)LuaAPI.lua_tonumber(L, 6);
                    float playTime2 = (float)LuaAPI.lua_tonumber(L, 7);
                    
                    gen_to_be_invoked.MegaMonster1( selfTeam, postion, radius, damage, playTime, playTime2 );
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same layout as MegaMonster1, except that slot 4 carries an angle vector instead of a
        /// radius number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_MegaMonster2(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
                
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    UnityEngine.Vector3 postion;translator.Get(L, 3, out postion);
                    UnityEngine.Vector3 angle;translator.Get(L, 4, out angle);
                    float damage = (float)LuaAPI.lua_tonumber(L, 5);
                    float playTime = (float)LuaAPI.lua_tonumber(L, 6);
                    float playTime2 = (float)LuaAPI.lua_tonumber(L, 7);
                    
                    gen_to_be_invoked.MegaMonster2( selfTeam, postion, angle, damage, playTime, playTime2 );
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes team in slot 2, then stunTime and Vulnerable as numbers in slots 3 and 4. Missing
        /// numbers read as 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StunAndVulnerableAllEnemies(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
                
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    float stunTime = (float)LuaAPI.lua_tonumber(L, 3);
                    float Vulnerable = (float)LuaAPI.lua_tonumber(L, 4);
                    
                    gen_to_be_invoked.StunAndVulnerableAllEnemies( selfTeam, stunTime, Vulnerable );
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Two overloads share this name, and the branch is picked at call time from the stack
        /// contents.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AddEnemy(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
            
                // The count includes the receiver, so mgr:AddEnemy(x) gives 2.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The Battle.Unit overload is tested first. A value that passes both checks goes
                // to this branch, so reordering the branches changes which overload runs.
                if(gen_param_count == 2&& translator.Assignable<Battle.Unit>(L, 2))
                {
                    Battle.Unit unitUnit = (Battle.Unit)translator.GetObject(L, 2, typeof(Battle.Unit));
                    
                    gen_to_be_invoked.AddEnemy( unitUnit );
                    
                    
                    
                    return 0;
                }
                // Reached only when slot 2 is not assignable to Battle.Unit, for example when Lua
                // passes a GameObject.
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.GameObject>(L, 2))
                {
                    UnityEngine.GameObject entity = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked.AddEnemy( entity );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Any other count or type falls through the try block to this error. For example,
            // calling with no argument gives a top of 1.
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.UnitMgr.AddEnemy!");
        }
        
        /// <summary>
        /// Mirrors AddEnemy: the same two overloads and the same test order, calling AddFriend.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AddFriend(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Battle.Unit is checked before GameObject, as in AddEnemy.
                if(gen_param_count == 2&& translator.Assignable<Battle.Unit>(L, 2))
                {
                    Battle.Unit unitUnit = (Battle.Unit)translator.GetObject(L, 2, typeof(Battle.Unit));
                    
                    gen_to_be_invoked.AddFriend( unitUnit );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.GameObject>(L, 2))
                {
                    UnityEngine.GameObject entity = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked.AddFriend( entity );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when neither two-slot branch matched.
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.UnitMgr.AddFriend!");
        }
        
        /// <summary>
        /// Two overloads: an explicit boolean in slot 3, or the GameObject alone.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RemoveFriend(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Slot 3 must be a real Lua boolean here. mgr:RemoveFriend(go, 1) has a count of 3
                // but passes a number, so it fails this test, also misses the two-slot branch, and
                // ends in the invalid-arguments error.
                if(gen_param_count == 3&& translator.Assignable<UnityEngine.GameObject>(L, 2) && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)
                {
                    UnityEngine.GameObject entity = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    bool dellUnit = LuaAPI.lua_toboolean(L, 3);
                    
                    gen_to_be_invoked.RemoveFriend( entity, dellUnit );
                    
                    
                    
                    return 0;
                }
                // One-argument form. With a top of 2, this is the only branch that can match.
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.GameObject>(L, 2))
                {
                    UnityEngine.GameObject entity = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    // The call without a flag leaves its handling to the wrapped one-parameter
                    // overload.
                    gen_to_be_invoked.RemoveFriend( entity );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.UnitMgr.RemoveFriend!");
        }
        
        /// <summary>
        /// Four overloads, chosen by argument count and per-slot type checks in the order written.
        /// Two of them share a count of 7.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_FindUnits(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Seven-slot form with one tag: team, tag, rule, radius, center, then a list in
                // slot 7. The other seven-slot form expects a second tag in slot 4 and the rule in
                // slot 5, so the type checks at slots 4 to 7 tell them apart. If both could pass,
                // this earlier branch wins.
                if(gen_param_count == 7&& translator.Assignable<Battle.UnitTeam>(L, 2) && translator.Assignable<Battle.UnitTag>(L, 3) && translator.Assignable<Battle.TargetRule>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER && translator.Assignable<UnityEngine.Vector3>(L, 6) && translator.Assignable<System.Collections.Generic.List<Battle.UnitId>>(L, 7)) 
                {
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    Battle.UnitTag tag;translator.Get(L, 3, out tag);
                    Battle.TargetRule targetRule;translator.Get(L, 4, out targetRule);
                    float radius = (float)LuaAPI.lua_tonumber(L, 5);
                    UnityEngine.Vector3 center;translator.Get(L, 6, out center);
                    // The list read from slot 7 is handed to FindUnits.
                    System.Collections.Generic.List<Battle.UnitId> gen_ret = (System.Collections.Generic.List<Battle.UnitId>)translator.GetObject(L, 7, typeof(System.Collections.Generic.List<Battle.UnitId>));
                    
                    // gen_ret is reused to hold the list FindUnits returns, and that returned list
                    // is what gets pushed back to Lua.
                    gen_ret = gen_to_be_invoked.FindUnits( selfTeam, tag, targetRule, radius, center, gen_ret );
                    translator.Push(L, gen_ret);
                        
                    
                    
                    return 1;
                }
                // Six-slot form with no list argument. For example, mgr:FindUnits(team, tag, rule,
                // 5, pos) gives a top of 6 and lands here.
                if(gen_param_count == 6&& translator.Assignable<Battle.UnitTeam>(L, 2) && translator.Assignable<Battle.UnitTag>(L, 3) && translator.Assignable<Battle.TargetRule>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER && translator.Assignable<UnityEngine.Vector3>(L, 6)) 
                {
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    Battle.UnitTag tag;translator.Get(L, 3, out tag);
                    Battle.TargetRule targetRule;translator.Get(L, 4, out targetRule);
                    float radius = (float)LuaAPI.lua_tonumber(L, 5);
                    UnityEngine.Vector3 center;translator.Get(L, 6, out center);
                    
                        // The returned list is pushed as the single result.
                        System.Collections.Generic.List<Battle.UnitId> gen_ret = gen_to_be_invoked.FindUnits( selfTeam, tag, targetRule, radius, center );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Eight-slot form. The two tags in slots 3 and 4 shift rule, radius, center and
                // list one slot to the right.
                if(gen_param_count == 8&& translator.Assignable<Battle.UnitTeam>(L, 2) && translator.Assignable<Battle.UnitTag>(L, 3) && translator.Assignable<Battle.UnitTag>(L, 4) && translator.Assignable<Battle.TargetRule>(L, 5) && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TNUMBER && translator.Assignable<UnityEngine.Vector3>(L, 7) && translator.Assignable<System.Collections.Generic.List<Battle.UnitId>>(L, 8)) 
                {
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    Battle.UnitTag exUnitTag;translator.Get(L, 3, out exUnitTag);
                    Battle.UnitTag exUnitTag2;translator.Get(L, 4, out exUnitTag2);
                    Battle.TargetRule targetRule;translator.Get(L, 5, out targetRule);
                    float radius = (float)LuaAPI.lua_tonumber(L, 6);
                    UnityEngine.Vector3 center;translator.Get(L, 7, out center);
                    System.Collections.Generic.List<Battle.UnitId> gen_ret = (System.Collections.Generic.List<Battle.UnitId>)translator.GetObject(L, 8, typeof(System.Collections.Generic.List<Battle.UnitId>));
                    
                    // As in the first branch, the list from slot 8 goes in, and the returned list
                    // is pushed.
                    gen_ret = gen_to_be_invoked.FindUnits( selfTeam, exUnitTag, exUnitTag2, targetRule, radius, center, gen_ret );
                    translator.Push(L, gen_ret);
                        
                    
                    
                    return 1;
                }
                // Seven-slot form with two tags and no list. It is reached only when the one-tag
                // seven-slot test above failed.
                if(gen_param_count == 7&& translator.Assignable<Battle.UnitTeam>(L, 2) && translator.Assignable<Battle.UnitTag>(L, 3) && translator.Assignable<Battle.UnitTag>(L, 4) && translator.Assignable<Battle.TargetRule>(L, 5) && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TNUMBER && translator.Assignable<UnityEngine.Vector3>(L, 7)) 
                {
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    Battle.UnitTag exUnitTag;translator.Get(L, 3, out exUnitTag);
                    Battle.UnitTag exUnitTag2;translator.Get(L, 4, out exUnitTag2);
                    Battle.TargetRule targetRule;translator.Get(L, 5, out targetRule);
                    float radius = (float)LuaAPI.lua_tonumber(L, 6);
                    UnityEngine.Vector3 center;translator.Get(L, 7, out center);
                    
                        System.Collections.Generic.List<Battle.UnitId> gen_ret = gen_to_be_invoked.FindUnits( selfTeam, exUnitTag, exUnitTag2, targetRule, radius, center );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched, for example with a top of 5 or a non-number radius.
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.UnitMgr.FindUnits!");
        }
        
        /// <summary>
        /// Two overloads, both with a team in slot 3. The Battle.Unit form is tested before the
        /// GameObject form, as in AddEnemy.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AddSatellite(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Both slots must pass their type checks together with a count of exactly 3.
                if(gen_param_count == 3&& translator.Assignable<Battle.Unit>(L, 2) && translator.Assignable<Battle.UnitTeam>(L, 3))
                {
                    Battle.Unit unitUnit = (Battle.Unit)translator.GetObject(L, 2, typeof(Battle.Unit));
                    Battle.UnitTeam team;translator.Get(L, 3, out team);
                    
                    gen_to_be_invoked.AddSatellite( unitUnit, team );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 3&& translator.Assignable<UnityEngine.GameObject>(L, 2) && translator.Assignable<Battle.UnitTeam>(L, 3))
                {
                    UnityEngine.GameObject entity = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    Battle.UnitTeam team;translator.Get(L, 3, out team);
                    
                    gen_to_be_invoked.AddSatellite( entity, team );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when slot 2 is neither a Battle.Unit nor a GameObject, or the count is not
            // 3.
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.UnitMgr.AddSatellite!");
        }
        
        /// <summary>
        /// Single signature with no count or type check. Slot 2 goes straight through GetObject as
        /// a GameObject, and any failure surfaces through the catch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RemoveSatellite(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
                
					UnityEngine.GameObject entity = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked.RemoveSatellite( entity );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same four argument layouts and test order as FindUnits, but each form returns one
        /// UnitId. Slot 7 or 8 carries ignoreIds instead of a result list.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_FindUnit(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // As in FindUnits, the one-tag seven-slot branch is tried before the two-tag
                // seven-slot branch.
                if(gen_param_count == 7&& translator.Assignable<Battle.UnitTeam>(L, 2) && translator.Assignable<Battle.UnitTag>(L, 3) && translator.Assignable<Battle.TargetRule>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER && translator.Assignable<UnityEngine.Vector3>(L, 6) && translator.Assignable<System.Collections.Generic.List<Battle.UnitId>>(L, 7)) 
                {
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    Battle.UnitTag tag;translator.Get(L, 3, out tag);
                    Battle.TargetRule targetRule;translator.Get(L, 4, out targetRule);
                    float radius = (float)LuaAPI.lua_tonumber(L, 5);
                    UnityEngine.Vector3 center;translator.Get(L, 6, out center);
                    System.Collections.Generic.List<Battle.UnitId> ignoreIds = (System.Collections.Generic.List<Battle.UnitId>)translator.GetObject(L, 7, typeof(System.Collections.Generic.List<Battle.UnitId>));
                    
                        Battle.UnitId gen_ret = gen_to_be_invoked.FindUnit( selfTeam, tag, targetRule, radius, center, ignoreIds );
                        // Pushes the single UnitId and reports one result.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 6&& translator.Assignable<Battle.UnitTeam>(L, 2) && translator.Assignable<Battle.UnitTag>(L, 3) && translator.Assignable<Battle.TargetRule>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER && translator.Assignable<UnityEngine.Vector3>(L, 6)) 
                {
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    Battle.UnitTag tag;translator.Get(L, 3, out tag);
                    Battle.TargetRule targetRule;translator.Get(L, 4, out targetRule);
                    float radius = (float)LuaAPI.lua_tonumber(L, 5);
                    UnityEngine.Vector3 center;translator.Get(L, 6, out center);
                    
                        Battle.UnitId gen_ret = gen_to_be_invoked.FindUnit( selfTeam, tag, targetRule, radius, center );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Eight-slot form. Two tags push rule, radius, center and ignoreIds one slot to
                // the right.
                if(gen_param_count == 8&& translator.Assignable<Battle.UnitTeam>(L, 2) && translator.Assignable<Battle.UnitTag>(L, 3) && translator.Assignable<Battle.UnitTag>(L, 4) && translator.Assignable<Battle.TargetRule>(L, 5) && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TNUMBER && translator.Assignable<UnityEngine.Vector3>(L, 7) && translator.Assignable<System.Collections.Generic.List<Battle.UnitId>>(L, 8)) 
                {
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    Battle.UnitTag exUnitTag;translator.Get(L, 3, out exUnitTag);
                    Battle.UnitTag exUnitTag2;translator.Get(L, 4, out exUnitTag2);
                    Battle.TargetRule targetRule;translator.Get(L, 5, out targetRule);
                    float radius = (float)LuaAPI.lua_tonumber(L, 6);
                    UnityEngine.Vector3 center;translator.Get(L, 7, out center);
                    System.Collections.Generic.List<Battle.UnitId> ignoreIds = (System.Collections.Generic.List<Battle.UnitId>)translator.GetObject(L, 8, typeof(System.Collections.Generic.List<Battle.UnitId>));
                    
                        Battle.UnitId gen_ret = gen_to_be_invoked.FindUnit( selfTeam, exUnitTag, exUnitTag2, targetRule, radius, center, ignoreIds );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 7&& translator.Assignable<Battle.UnitTeam>(L, 2) && translator.Assignable<Battle.UnitTag>(L, 3) && translator.Assignable<Battle.UnitTag>(L, 4) && translator.Assignable<Battle.TargetRule>(L, 5) && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TNUMBER && translator.Assignable<UnityEngine.Vector3>(L, 7)) 
                {
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    Battle.UnitTag exUnitTag;translator.Get(L, 3, out exUnitTag);
                    Battle.UnitTag exUnitTag2;translator.Get(L, 4, out exUnitTag2);
                    Battle.TargetRule targetRule;translator.Get(L, 5, out targetRule);
                    float radius = (float)LuaAPI.lua_tonumber(L, 6);
                    UnityEngine.Vector3 center;translator.Get(L, 7, out center);
                    
                        Battle.UnitId gen_ret = gen_to_be_invoked.FindUnit( selfTeam, exUnitTag, exUnitTag2, targetRule, radius, center );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no layout matched the count and types.
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.UnitMgr.FindUnit!");
        }
        
        /// <summary>
        /// Takes four fixed arguments with no count check: team, count, isGhost and an excluded
        /// tag, in slots 2 to 5.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_FindLowHealthUnit(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
                
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    // xlua_tointeger gives 0 when slot 3 is missing or not a number, so an omitted
                    // count arrives as 0.
                    int count = LuaAPI.xlua_tointeger(L, 3);
                    // An omitted isGhost is nil and reads as false.
                    bool isGhost = LuaAPI.lua_toboolean(L, 4);
                    Battle.UnitTag exUnitTag;translator.Get(L, 5, out exUnitTag);
                    
                        System.Collections.Generic.List<Battle.UnitId> gen_ret = gen_to_be_invoked.FindLowHealthUnit( selfTeam, count, isGhost, exUnitTag );
                        // The List<Battle.UnitId> the method returns is pushed as one value.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes only the team in slot 2 and pushes the List&lt;Battle.Unit&gt; the method returns.
        /// The result is a list, not a number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_FindHero7SummonCount(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
                
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    
                        System.Collections.Generic.List<Battle.Unit> gen_ret = gen_to_be_invoked.FindHero7SummonCount( selfTeam );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Two overloads: team plus a numeric count, or team alone.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_FindHealthRateLowerCount(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The count must have Lua type number. mgr:FindHealthRateLowerCount(team, "3")
                // passes a string, matches neither branch, and raises the invalid-arguments error.
                if(gen_param_count == 3&& translator.Assignable<Battle.UnitTeam>(L, 2) && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) 
                {
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    int count = LuaAPI.xlua_tointeger(L, 3);
                    
                        System.Collections.Generic.List<Battle.Health> gen_ret = gen_to_be_invoked.FindHealthRateLowerCount( selfTeam, count );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // With the team alone, the wrapped one-parameter overload supplies the rest.
                if(gen_param_count == 2&& translator.Assignable<Battle.UnitTeam>(L, 2)) 
                {
                    Battle.UnitTeam selfTeam;translator.Get(L, 2, out selfTeam);
                    
                        System.Collections.Generic.List<Battle.Health> gen_ret = gen_to_be_invoked.FindHealthRateLowerCount( selfTeam );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for any other count, or for a slot 2 that is not a UnitTeam.
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.UnitMgr.FindHealthRateLowerCount!");
        }
        
        /// <summary>
        /// Mirrors RemoveFriend. The flag in slot 3 is taken only when it is a real Lua boolean;
        /// otherwise the one-argument form is tried.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RemoveEnemy(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // A count of 3 with a non-boolean in slot 3 matches neither branch.
                if(gen_param_count == 3&& translator.Assignable<UnityEngine.GameObject>(L, 2) && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)
                {
                    UnityEngine.GameObject entity = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    bool dellUnit = LuaAPI.lua_toboolean(L, 3);
                    
                    gen_to_be_invoked.RemoveEnemy( entity, dellUnit );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.GameObject>(L, 2))
                {
                    UnityEngine.GameObject entity = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked.RemoveEnemy( entity );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.UnitMgr.RemoveEnemy!");
        }
        
        /// <summary>
        /// Receiver-only call with no result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StartCheckGameWin(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
            
                gen_to_be_invoked.StartCheckGameWin(  );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Receiver-only call with no result, built like StartCheckGameWin.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StartCheckGameLose(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
            
                gen_to_be_invoked.StartCheckGameLose(  );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Receiver-only call with no result. This wrapper imposes no order among
        /// StartCheckGameWin, StartCheckGameLose and StopCheck.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StopCheck(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
            
                gen_to_be_invoked.StopCheck(  );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads no arguments beyond the receiver and pushes the List&lt;int&gt; the method
        /// returns.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetDieTowersUid(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
            
                    System.Collections.Generic.List<int> gen_ret = gen_to_be_invoked.GetDieTowersUid(  );
                    translator.Push(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads target, radius and time from slots 2 to 4 with no count check, then pushes the
        /// Battle.Unit the method returns.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_MostSerriedEnemy(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj( L, 1 );
            
                
                    // A target that GetObject cannot convert throws, and the catch reports it as a
                    // Lua error.
                    Battle.Unit target = (Battle.Unit)translator.GetObject(L, 2, typeof(Battle.Unit));
                    float radius = (float)LuaAPI.lua_tonumber(L, 3);
                    float time = (float)LuaAPI.lua_tonumber(L, 4);
                    
                        Battle.Unit gen_ret = gen_to_be_invoked.MostSerriedEnemy( target, radius, time );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Field getters read the object from slot 1 and push the field's current value. The return
        /// 1 after the try is reached only when no exception occurred.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_friends(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                    translator.Push(L, gen_to_be_invoked.friends);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_enemies(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                    translator.Push(L, gen_to_be_invoked.enemies);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_satellites(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                    translator.Push(L, gen_to_be_invoked.satellites);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_totalTaunt(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                    // totalTaunt is pushed as a Lua integer.
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.totalTaunt);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Static getter. No stack slot is read; the static Instance is pushed directly.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Instance(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    translator.Push(L, Battle.UnitMgr.Instance);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_bossUnit(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                    // bossUnit is pushed through the translator as a UnitId value.
                    translator.Push(L, gen_to_be_invoked.bossUnit);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_deadTowers(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                    translator.Push(L, gen_to_be_invoked.deadTowers);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_dieTowers(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                    translator.Push(L, gen_to_be_invoked.dieTowers);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_checkDamage(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                    // checkDamage is pushed as a Lua boolean.
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.checkDamage);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Field setters read the object from slot 1 and the new value from slot 2, and return 0
        /// because nothing is pushed. Assigning the field replaces the whole list object rather
        /// than editing its contents.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_friends(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.friends = (System.Collections.Generic.List<Battle.Unit>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Battle.Unit>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_enemies(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.enemies = (System.Collections.Generic.List<Battle.Unit>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Battle.Unit>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_satellites(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.satellites = (System.Collections.Generic.List<Battle.Unit>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Battle.Unit>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_totalTaunt(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                // The new value is read as an integer, so a missing or non-numeric value assigns
                // 0.
                gen_to_be_invoked.totalTaunt = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Static setter. The new value is in slot 1 because there is no receiver.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_Instance(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Battle.UnitMgr.Instance = (Battle.UnitMgr)translator.GetObject(L, 1, typeof(Battle.UnitMgr));
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_bossUnit(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                // The value in slot 2 is converted by GetObject and cast to UnitId.
                gen_to_be_invoked.bossUnit = (Battle.UnitId)translator.GetObject(L, 2, typeof(Battle.UnitId));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_deadTowers(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                // Replaces deadTowers with the List<GameObject> converted from slot 2.
                gen_to_be_invoked.deadTowers = (System.Collections.Generic.List<UnityEngine.GameObject>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_dieTowers(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                // Replaces dieTowers with the List<int> converted from slot 2.
                gen_to_be_invoked.dieTowers = (System.Collections.Generic.List<int>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<int>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_checkDamage(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Battle.UnitMgr gen_to_be_invoked = (Battle.UnitMgr)translator.FastGetCSObj(L, 1);
                // Uses the same truthiness rule as the other lua_toboolean reads: only nil and
                // false give false.
                gen_to_be_invoked.checkDamage = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
