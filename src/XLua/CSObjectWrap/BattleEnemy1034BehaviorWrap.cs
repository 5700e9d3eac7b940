/*
 * Exposes Battle.Enemy1034Behavior to Lua through xLua. __Register fills the instance metatable
 * with three callable methods (Awake, Update and UpdateImmune) and gives the class table
 * __CreateInstance as its constructor. Each method wrapper looks up the ObjectTranslator bound to
 * the calling Lua state, takes the target object from stack slot 1, calls the C# method and
 * returns the number of results it left on the stack. Any C# exception is turned into a Lua error
 * rather than being left to unwind through the native callback.
 */
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class BattleEnemy1034BehaviorWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Battle.Enemy1034Behavior);
            // The method count of 3 equals the number of METHOD_IDX registrations below, and the
            // zero counts mean instances get no added metamethods, getters or setters.
            Utils.BeginObjectRegister(type, L, translator, 0, 3, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Awake", new LuaCSFunction(_m_Awake));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Update", new LuaCSFunction(_m_Update));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateImmune", new LuaCSFunction(_m_UpdateImmune));
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            Utils.BeginClassRegister(type, L, new LuaCSFunction(__CreateInstance), 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// The attribute lets this static method be handed to native Lua as a callback on
        /// ahead-of-time compiled platforms.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // An instance is built only when exactly one value is on the stack. If Lua passes
                // any extra argument, the call skips this branch and reaches the invalid-arguments
                // error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Battle.Enemy1034Behavior obj = new Battle.Enemy1034Behavior();
                    translator.Push(L, obj);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.Enemy1034Behavior constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_Awake(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 holds the receiver of a colon call such as obj:Awake(). If it holds an
                // object of another type, the cast throws and the catch reports that as a Lua
                // error.
                Battle.Enemy1034Behavior self = (Battle.Enemy1034Behavior)translator.FastGetCSObj(L, 1);
                self.Awake();
                // Returning zero tells Lua that the call produces no results.
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_Update(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Enemy1034Behavior self = (Battle.Enemy1034Behavior)translator.FastGetCSObj(L, 1);
                self.Update();
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_UpdateImmune(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Enemy1034Behavior self = (Battle.Enemy1034Behavior)translator.FastGetCSObj(L, 1);
                self.UpdateImmune();
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
