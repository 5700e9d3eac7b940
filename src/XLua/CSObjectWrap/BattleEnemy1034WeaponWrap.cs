/*
 * Makes Battle.Enemy1034Weapon usable from Lua through xLua. Registration adds Aim and Update as
 * instance methods and gives the class table a constructor that takes no arguments. Aim is the
 * only wrapper here that reads an argument beyond the receiver and hands a value back to Lua.
 * Exceptions thrown on the C# side become Lua errors.
 */
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class BattleEnemy1034WeaponWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Battle.Enemy1034Weapon);
            // The method count of 2 matches the two registrations that follow, and this type
            // exposes no getters or setters.
            Utils.BeginObjectRegister(type, L, translator, 0, 2, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Aim", new LuaCSFunction(_m_Aim));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Update", new LuaCSFunction(_m_Update));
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
                // A constructor call that carries any argument leaves more than one value on the
                // stack and is rejected.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Battle.Enemy1034Weapon obj = new Battle.Enemy1034Weapon();
                    translator.Push(L, obj);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.Enemy1034Weapon constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_Aim(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Enemy1034Weapon self = (Battle.Enemy1034Weapon)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector3 facing;
                // Stack slot 2 is converted to a Vector3, so Lua calls this as weapon:Aim(v) with
                // a Vector3 value.
                translator.Get(L, 2, out facing);
                bool result = self.Aim(facing);
                // The bool from Aim is pushed, and returning 1 reports one result, so local ok =
                // weapon:Aim(v) receives it.
                LuaAPI.lua_pushboolean(L, result);
                return 1;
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
                Battle.Enemy1034Weapon self = (Battle.Enemy1034Weapon)translator.FastGetCSObj(L, 1);
                // Update is forwarded without reading the stack, so any extra Lua arguments after
                // the receiver are ignored.
                self.Update();
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
