/*
 * Registers Battle.Enemy1036Behavior with xLua so that Lua can create it with no arguments and
 * call its Awake and UpdateImmune methods. Each call resolves the translator for the current Lua
 * state, reads the target from slot 1, forwards the call with no arguments and returns no results.
 * Any C# exception thrown along the way is reported to Lua as an error.
 */
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class BattleEnemy1036BehaviorWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Battle.Enemy1036Behavior);
            // The method count of 2 matches the Awake and UpdateImmune registrations, and no
            // Update is exposed for this type.
            Utils.BeginObjectRegister(type, L, translator, 0, 2, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Awake", new LuaCSFunction(_m_Awake));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateImmune", new LuaCSFunction(_m_UpdateImmune));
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
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Battle.Enemy1036Behavior obj = new Battle.Enemy1036Behavior();
                    // Once the object is pushed, returning 1 hands it to Lua as the result of the
                    // constructor call.
                    translator.Push(L, obj);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // This error is reached when the argument count check fails, for example when Lua
            // passes any constructor argument.
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.Enemy1036Behavior constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_Awake(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Enemy1036Behavior self = (Battle.Enemy1036Behavior)translator.FastGetCSObj(L, 1);
                // A receiver in slot 1 that is not an Enemy1036Behavior makes the cast throw, and
                // that becomes the Lua error below.
                self.Awake();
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
                Battle.Enemy1036Behavior self = (Battle.Enemy1036Behavior)translator.FastGetCSObj(L, 1);
                // UpdateImmune is called directly, and nothing is returned to Lua, so its effects
                // show only on the C# object.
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
