// Stands in for xLua's runtime (its native API surface), written from how the generated wrappers and the
// game call it, over Debian's Lua 5.3 (liblua5.3.so.0) by P/Invoke. No Lua error longjmps across managed
// frames: luaL_error called from C# only marks the error; the trampoline in ObjectTranslator raises it in Lua.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace XLua
{
    /// <summary>Lua value types, numbered as in lua.h.</summary>
    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
        LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8,
    }

    /// <summary>Marks native callbacks for IL2CPP; inert here.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    static class LuaLibraryResolver
    {
        static bool set;

        /// <summary>Resolves the library to liblua5.3.so.0: Debian ships only the versioned name unless
        /// liblua5.3-dev is installed. Run by LuaEnv before its first native call.</summary>
        internal static void Ensure()
        {
            lock (typeof(LuaLibraryResolver))
            {
                if (set) return;
                set = true;
                NativeLibrary.SetDllImportResolver(typeof(LuaLibraryResolver).Assembly, (name, asm, path) =>
                    name == LuaDLL.Lua.LIB && NativeLibrary.TryLoad("liblua5.3.so.0", asm, path, out IntPtr h) ? h : IntPtr.Zero);
            }
        }
    }
}

namespace XLua.LuaDLL
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        internal const string LIB = "lua53";
        /// <summary>
        /// This is fixed at stock Lua 5.3's pseudo-index (-LUAI_MAXSTACK - 1000 with the default
        /// LUAI_MAXSTACK of 1000000), so it holds only for a library built with that limit; xLua
        /// instead asks its native library for the registry index when it starts.
        /// </summary>
        public const int LUA_REGISTRYINDEX = -1001000;
        public const int LUA_MULTRET = -1;
        internal const int LUA_RIDX_MAINTHREAD = 1, LUA_RIDX_GLOBALS = 2;

        // The stock C API.
        [DllImport(LIB)] public static extern IntPtr luaL_newstate();
        [DllImport(LIB)] public static extern void luaL_openlibs(IntPtr L);
        [DllImport(LIB)] public static extern void lua_close(IntPtr L);
        [DllImport(LIB)] public static extern int lua_gettop(IntPtr L);
        [DllImport(LIB)] public static extern void lua_settop(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_absindex(IntPtr L, int idx);
        [DllImport(LIB)] public static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(LIB)] public static extern void lua_rotate(IntPtr L, int idx, int n);
        [DllImport(LIB)] public static extern int lua_checkstack(IntPtr L, int n);
        [DllImport(LIB)] public static extern LuaTypes lua_type(IntPtr L, int idx);
        [DllImport(LIB)] public static extern double lua_tonumberx(IntPtr L, int idx, IntPtr isnum);
        [DllImport(LIB)] public static extern long lua_tointegerx(IntPtr L, int idx, out int isnum);
        [DllImport(LIB)] public static extern int lua_isinteger(IntPtr L, int idx);
        [DllImport(LIB, EntryPoint = "lua_toboolean")] static extern int lua_toboolean_(IntPtr L, int idx);
        [DllImport(LIB)] public static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(LIB)] public static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(LIB)] public static extern IntPtr lua_tothread(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_rawequal(IntPtr L, int a, int b);
        [DllImport(LIB)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(LIB)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(LIB)] public static extern void lua_pushinteger(IntPtr L, long n);
        [DllImport(LIB)] static extern IntPtr lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);
        [DllImport(LIB)] static extern void lua_pushboolean(IntPtr L, int b);
        [DllImport(LIB)] public static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(LIB)] public static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(LIB)] public static extern IntPtr lua_newuserdata(IntPtr L, UIntPtr size);
        [DllImport(LIB)] public static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_rawget(IntPtr L, int idx);
        [DllImport(LIB)] public static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_rawgeti(IntPtr L, int idx, long n);
        [DllImport(LIB)] public static extern void lua_rawseti(IntPtr L, int idx, long n);
        [DllImport(LIB)] public static extern ulong lua_rawlen(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_next(IntPtr L, int idx);
        [DllImport(LIB)] public static extern IntPtr lua_setupvalue(IntPtr L, int funcindex, int n);
        [DllImport(LIB)] public static extern int lua_pcallk(IntPtr L, int nargs, int nresults, int errfunc, IntPtr ctx, IntPtr k);
        [DllImport(LIB)] public static extern int luaL_loadbufferx(IntPtr L, byte[] buff, UIntPtr sz, string name, string mode);
        [DllImport(LIB)] public static extern int luaL_ref(IntPtr L, int t);
        [DllImport(LIB)] public static extern void luaL_unref(IntPtr L, int t, int r);

        // Macros of lua.h and lauxlib.h, and xLua's helpers over them.
        public static int lua_upvalueindex(int i) => LUA_REGISTRYINDEX - i;
        public static void lua_pop(IntPtr L, int n) => lua_settop(L, -n - 1);
        public static void lua_newtable(IntPtr L) => lua_createtable(L, 0, 0);
        public static void lua_remove(IntPtr L, int idx) { lua_rotate(L, idx, -1); lua_pop(L, 1); }
        public static void lua_insert(IntPtr L, int idx) => lua_rotate(L, idx, 1);
        public static bool lua_isnil(IntPtr L, int idx) => lua_type(L, idx) == LuaTypes.LUA_TNIL;
        public static bool lua_isfunction(IntPtr L, int idx) => lua_type(L, idx) == LuaTypes.LUA_TFUNCTION;
        public static double lua_tonumber(IntPtr L, int idx) => lua_tonumberx(L, idx, IntPtr.Zero);
        public static bool lua_toboolean(IntPtr L, int idx) => lua_toboolean_(L, idx) != 0;
        public static void lua_pushboolean(IntPtr L, bool b) => lua_pushboolean(L, b ? 1 : 0);
        public static int lua_pcall(IntPtr L, int nArgs, int nResults, int errfunc) => lua_pcallk(L, nArgs, nResults, errfunc, IntPtr.Zero, IntPtr.Zero);
        public static void lua_getref(IntPtr L, int reference) => lua_rawgeti(L, LUA_REGISTRYINDEX, reference);
        public static int load_error_func(IntPtr L, int reference) { lua_rawgeti(L, LUA_REGISTRYINDEX, reference); return lua_gettop(L); }
        public static int xlua_tointeger(IntPtr L, int idx) => (int)lua_tointegerx(L, idx, out _);
        public static void xlua_pushinteger(IntPtr L, int n) => lua_pushinteger(L, n);
        public static void xlua_pushasciistring(IntPtr L, string s) => lua_pushstring(L, s);

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) { lua_pushnil(L); return; }
            byte[] b = Encoding.UTF8.GetBytes(s);
            lua_pushlstring(L, b, (UIntPtr)b.Length);
        }

        public static void lua_pushbytes(IntPtr L, byte[] b)
        {
            if (b == null) lua_pushnil(L); else lua_pushlstring(L, b, (UIntPtr)b.Length);
        }

        public static byte[] lua_tobytes(IntPtr L, int idx)
        {
            if (lua_type(L, idx) != LuaTypes.LUA_TSTRING && lua_type(L, idx) != LuaTypes.LUA_TNUMBER) return null;
            IntPtr p = lua_tolstring(L, idx, out UIntPtr len);
            var b = new byte[(int)len];
            Marshal.Copy(p, b, 0, b.Length);
            return b;
        }

        public static string lua_tostring(IntPtr L, int idx)
        {
            LuaTypes t = lua_type(L, idx);
            if (t != LuaTypes.LUA_TSTRING && t != LuaTypes.LUA_TNUMBER) return null;
            IntPtr p = lua_tolstring(L, idx, out UIntPtr len);
            return Marshal.PtrToStringUTF8(p, (int)len);
        }

        public static bool xlua_is_eq_str(IntPtr L, int idx, string s)
            => lua_type(L, idx) == LuaTypes.LUA_TSTRING && lua_tostring(L, idx) == s;

        /// <summary>Replaces the key on top with t[key] (t at idx), metamethods included, in protected
        /// mode; a non-zero result leaves the error message there instead.</summary>
        public static int xlua_pgettable(IntPtr L, int idx)
        {
            idx = lua_absindex(L, idx);
            var tr = ObjectTranslatorPool.Instance.Find(L);
            lua_getref(L, tr.gettableRef);
            lua_pushvalue(L, idx);
            lua_pushvalue(L, -3);
            int r = lua_pcall(L, 2, 1, 0);
            lua_remove(L, -2);
            return r;
        }

        /// <summary>Does t[key] = value (t at idx, key and value on top) in protected mode; pops both,
        /// and on failure leaves the error message.</summary>
        public static int xlua_psettable(IntPtr L, int idx)
        {
            idx = lua_absindex(L, idx);
            var tr = ObjectTranslatorPool.Instance.Find(L);
            lua_getref(L, tr.settableRef);
            lua_pushvalue(L, idx);
            lua_rotate(L, -4, 2);
            return lua_pcall(L, 3, 0, 0);
        }

        [ThreadStatic] internal static string pendingError;

        /// <summary>Unlike the C function, it returns: the error is raised in Lua by the trampoline
        /// around the running C# function once that function returns.</summary>
        public static int luaL_error(IntPtr L, string message)
        {
            pendingError = message ?? "error";
            return -1;
        }
    }
}

namespace XLua.LuaDLL.Custom
{
    public static class Lua
    {
        /// <summary>The project's own native library of extra Lua modules is absent: this opens nothing.</summary>
        public static int luaopen_extlibs(IntPtr L)
        {
            UnityEngine.Debug.Log("luaopen_extlibs: the project's native Lua extensions are absent; nothing opened");
            return 0;
        }
    }
}
