/*
 * Binds Battle.Enemy1035Weapon to Lua through xLua. It exposes the OnBulletHit method and read and
 * write access to frozenDuration. OnBulletHit unpacks its three arguments in stack order
 * (projectile, raycast hit, rotation) before forwarding them. frozenDuration crosses the boundary
 * as a Lua number: the getter widens the float to a Lua number, and the setter narrows the Lua
 * number back to float. Every wrapper converts C# exceptions into Lua errors.
 */
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class BattleEnemy1035WeaponWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Battle.Enemy1035Weapon);
            // The counts are one method, one getter and one setter, matching the three
            // RegisterFunc calls. The getter and setter share the name frozenDuration, so Lua
            // reads and assigns it like a plain field.
            Utils.BeginObjectRegister(type, L, translator, 0, 1, 1, 1, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnBulletHit", new LuaCSFunction(_m_OnBulletHit));
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "frozenDuration", new LuaCSFunction(_g_get_frozenDuration));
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
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    // This constructor is reached only when exactly one value is on the stack. The
                    // new weapon is pushed as the call's single result.
                    Battle.Enemy1035Weapon obj = new Battle.Enemy1035Weapon();
                    translator.Push(L, obj);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.Enemy1035Weapon constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_OnBulletHit(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Enemy1035Weapon self = (Battle.Enemy1035Weapon)translator.FastGetCSObj(L, 1);
                // The projectile is fetched by type from slot 2, and slots 3 and 4 hold the
                // RaycastHit and the Quaternion. Lua must therefore call
                // weapon:OnBulletHit(bullet, hit, rotation) with the arguments in that order.
                Battle.Projectile bullet = (Battle.Projectile)translator.GetObject(L, 2, typeof(Battle.Projectile));
                UnityEngine.RaycastHit hit;
                translator.Get<UnityEngine.RaycastHit>(L, 3, out hit);
                UnityEngine.Quaternion bulletRotation;
                translator.Get(L, 4, out bulletRotation);
                self.OnBulletHit(bullet, hit, bulletRotation);
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_frozenDuration(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Enemy1035Weapon self = (Battle.Enemy1035Weapon)translator.FastGetCSObj(L, 1);
                // The float is pushed as a Lua number, and the 1 returned after the try block
                // reports that single result.
                LuaAPI.lua_pushnumber(L, self.frozenDuration);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_frozenDuration(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.Enemy1035Weapon self = (Battle.Enemy1035Weapon)translator.FastGetCSObj(L, 1);
                // lua_tonumber converts a numeric string such as "2.5" to 2.5 and yields 0 for any
                // value that is neither a number nor a numeric string, so such a value stores 0.
                // The cast to float also rounds: 0.1 assigned from Lua reads back as about
                // 0.100000001.
                self.frozenDuration = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // An assignment from Lua expects no results, so the setter reports zero.
            return 0;
        }
    }
}
