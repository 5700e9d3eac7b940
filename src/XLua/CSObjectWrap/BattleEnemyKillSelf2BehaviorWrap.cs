/*
 * Exposes Battle.EnemyKillSelf2Behavior to Lua through xLua. It provides three instance methods
 * (Update, UpdateEnemyMove and KillSelf) and three numeric members (dist, frozenRange and
 * frozenDuration), each with a getter and a setter. Registration places methods, getters and
 * setters in separate slots of the instance metatable, so Lua can read obj.dist and assign
 * obj.dist = 5 as if it were a field. Every wrapper fetches the translator for the calling state,
 * takes the object from slot 1, and forwards the call or the member access. Numbers travel as Lua
 * numbers and are cast back to float on assignment.
 */
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class BattleEnemyKillSelf2BehaviorWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Battle.EnemyKillSelf2Behavior);
            // Three methods, three getters and three setters are declared, and each count equals
            // the number of RegisterFunc calls with that index below.
            Utils.BeginObjectRegister(type, L, translator, 0, 3, 3, 3, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Update", new LuaCSFunction(_m_Update));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateEnemyMove", new LuaCSFunction(_m_UpdateEnemyMove));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "KillSelf", new LuaCSFunction(_m_KillSelf));
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dist", new LuaCSFunction(_g_get_dist));
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "frozenRange", new LuaCSFunction(_g_get_frozenRange));
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "frozenDuration", new LuaCSFunction(_g_get_frozenDuration));
            // Each setter is registered under the same name as its getter, so a single name
            // supports both reading and writing from Lua.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dist", new LuaCSFunction(_s_set_dist));
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "frozenRange", new LuaCSFunction(_s_set_frozenRange));
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "frozenDuration", new LuaCSFunction(_s_set_frozenDuration));
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            Utils.BeginClassRegister(type, L, new LuaCSFunction(__CreateInstance), 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a constructor call that leaves exactly one value on the stack reaches new;
                // any added argument leads to the invalid-arguments error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Battle.EnemyKillSelf2Behavior obj = new Battle.EnemyKillSelf2Behavior();
                    translator.Push(L, obj);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.EnemyKillSelf2Behavior constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_Update(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.EnemyKillSelf2Behavior self = (Battle.EnemyKillSelf2Behavior)translator.FastGetCSObj(L, 1);
                // Update is forwarded without reading any arguments and leaves no results on the
                // stack.
                self.Update();
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_UpdateEnemyMove(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.EnemyKillSelf2Behavior self = (Battle.EnemyKillSelf2Behavior)translator.FastGetCSObj(L, 1);
                bool result = self.UpdateEnemyMove();
                // The bool from UpdateEnemyMove is handed to Lua as a boolean result, making this
                // the only method on this type that returns a value to Lua.
                LuaAPI.lua_pushboolean(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                // An exception inside UpdateEnemyMove surfaces in Lua as an error, not as a false
                // result.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_KillSelf(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.EnemyKillSelf2Behavior self = (Battle.EnemyKillSelf2Behavior)translator.FastGetCSObj(L, 1);
                // KillSelf is forwarded unchanged, and the wrapper performs no work of its own
                // before or after the call.
                self.KillSelf();
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_dist(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.EnemyKillSelf2Behavior self = (Battle.EnemyKillSelf2Behavior)translator.FastGetCSObj(L, 1);
                // dist is pushed as a Lua number, and the 1 returned after the try block is the
                // result count.
                LuaAPI.lua_pushnumber(L, self.dist);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_frozenRange(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.EnemyKillSelf2Behavior self = (Battle.EnemyKillSelf2Behavior)translator.FastGetCSObj(L, 1);
                // This follows the same pattern as dist: one number is pushed and one result is
                // reported.
                LuaAPI.lua_pushnumber(L, self.frozenRange);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_frozenDuration(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.EnemyKillSelf2Behavior self = (Battle.EnemyKillSelf2Behavior)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, self.frozenDuration);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_dist(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.EnemyKillSelf2Behavior self = (Battle.EnemyKillSelf2Behavior)translator.FastGetCSObj(L, 1);
                // lua_tonumber turns a numeric string such as "3" into 3 and any non-numeric value
                // into 0, which is then stored. The cast to float rounds, so 0.1 assigned from Lua
                // reads back as about 0.100000001.
                self.dist = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_frozenRange(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.EnemyKillSelf2Behavior self = (Battle.EnemyKillSelf2Behavior)translator.FastGetCSObj(L, 1);
                // This uses the same conversion as dist, so a non-numeric Lua value stores 0 in
                // frozenRange.
                self.frozenRange = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_frozenDuration(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.EnemyKillSelf2Behavior self = (Battle.EnemyKillSelf2Behavior)translator.FastGetCSObj(L, 1);
                // The setter reports zero results, since an assignment from Lua expects none.
                self.frozenDuration = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
