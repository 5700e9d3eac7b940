/*
 * Exposes the four tuning fields of Battle.CameraController to Lua through xLua. __Register
 * installs a getter and a setter for each field plus a no-argument constructor, and each callback
 * maps the CameraController in stack slot 1 to a read or write of one C# field. No methods are
 * registered, so Lua can only read and assign these values. Any C# exception inside a callback is
 * re-raised as a Lua error.
 */
using System;
using XLua;
using RealStatePtr = System.IntPtr;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;

    public class BattleCameraControllerWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Battle.CameraController);
            // The counts 0, 0, 4 and 4 match the empty metamethod and method sets and the four
            // getters and four setters registered below. They have to change together with the
            // registrations.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 4, 4, -1);

            // 相机跟随速度参数
            Utils.RegisterFunc(L, -2, "rotateSensitivity", _g_get_rotateSensitivity); // 横向旋转灵敏度
            Utils.RegisterFunc(L, -2, "scaleSensitivity", _g_get_scaleSensitivity);
            Utils.RegisterFunc(L, -2, "fieldOfViewMin", _g_get_fieldOfViewMin); // 相机视野角（FOV）Min
            Utils.RegisterFunc(L, -2, "fieldOfViewMax", _g_get_fieldOfViewMax); // 相机视野角（FOV）Max

            // Setters reuse the getter names, so a Lua write such as cam.fieldOfViewMin = 30
            // routes here, while reads of the same name go to the getter table at -2.
            Utils.RegisterFunc(L, -1, "rotateSensitivity", _s_set_rotateSensitivity);
            Utils.RegisterFunc(L, -1, "scaleSensitivity", _s_set_scaleSensitivity);
            Utils.RegisterFunc(L, -1, "fieldOfViewMin", _s_set_fieldOfViewMin);
            Utils.RegisterFunc(L, -1, "fieldOfViewMax", _s_set_fieldOfViewMax);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Accepts only CameraController() with no arguments, where gettop is 1 (the class table).
        /// Any extra argument raises the count past 1 and leads to the constructor error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Battle.CameraController result = new Battle.CameraController();
                    translator.Push(L, result);
                    return 1;
                }
            }
            catch (Exception e)
            {
                // Catching here turns any exception from the constructor into a Lua error instead
                // of letting it leave the native callback.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Battle.CameraController constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_rotateSensitivity(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.CameraController self = (Battle.CameraController)translator.FastGetCSObj(L, 1);
                // Float fields are widened to Lua numbers on read, so they come back as doubles
                // holding the float value.
                LuaAPI.lua_pushnumber(L, self.rotateSensitivity);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_scaleSensitivity(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.CameraController self = (Battle.CameraController)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, self.scaleSensitivity);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_fieldOfViewMin(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.CameraController self = (Battle.CameraController)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, self.fieldOfViewMin);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_fieldOfViewMax(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.CameraController self = (Battle.CameraController)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, self.fieldOfViewMax);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_rotateSensitivity(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.CameraController self = (Battle.CameraController)translator.FastGetCSObj(L, 1);
                // lua_tonumber returns 0 for a non-numeric value, so cam.rotateSensitivity = nil
                // sets the sensitivity to 0. Numbers are narrowed from double to float, so 0.1 is
                // stored as the nearest float.
                self.rotateSensitivity = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Returning 0 leaves nothing on the Lua stack, since an assignment produces no value.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_scaleSensitivity(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.CameraController self = (Battle.CameraController)translator.FastGetCSObj(L, 1);
                // Same conversion as rotateSensitivity: a numeric string such as "2" becomes 2,
                // while a non-numeric string yields 0.
                self.scaleSensitivity = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_fieldOfViewMin(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.CameraController self = (Battle.CameraController)translator.FastGetCSObj(L, 1);
                // Each setter writes one field, so Lua code that changes both FOV limits assigns
                // fieldOfViewMin and fieldOfViewMax separately. This wrapper does not compare the
                // two values.
                self.fieldOfViewMin = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_fieldOfViewMax(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Battle.CameraController self = (Battle.CameraController)translator.FastGetCSObj(L, 1);
                self.fieldOfViewMax = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
