// Stands in for xLua's runtime (LuaEnv), written from how the game and the generated wrappers call it, over
// Debian's Lua 5.3. Calls from C# into Lua run under pcall; a Lua error comes back as a LuaException.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using static XLua.LuaDLL.Lua;

namespace XLua
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public class LuaEnv : IDisposable
    {
        public delegate byte[] CustomLoader(ref string filepath);

        static readonly List<Action<LuaEnv, ObjectTranslator>> initers = new List<Action<LuaEnv, ObjectTranslator>>();

        public IntPtr L;
        public LuaTable Global;
        public ObjectTranslator translator;
        public int errorFuncRef = -1;
        internal bool disposed;
        internal readonly ConcurrentQueue<int> releasedRefs = new ConcurrentQueue<int>();
        int loaderCount;

        public static void AddIniter(Action<LuaEnv, ObjectTranslator> initer)
        {
            lock (initers) initers.Add(initer);
        }

        public LuaEnv()
        {
            // The generated registry adds its initer from its static constructor, found by name.
            Type registry = typeof(LuaEnv).Assembly.GetType("XLua.CSObjectWrap.XLua_Gen_Initer_Register__");
            if (registry != null) RuntimeHelpers.RunClassConstructor(registry.TypeHandle);
            LuaLibraryResolver.Ensure();
            L = luaL_newstate();
            luaL_openlibs(L);
            translator = new ObjectTranslator(this, L);
            errorFuncRef = translator.errorFuncRef;
            lua_rawgeti(L, LUA_REGISTRYINDEX, LUA_RIDX_GLOBALS);
            Global = new LuaTable(luaL_ref(L, LUA_REGISTRYINDEX), this);
            Action<LuaEnv, ObjectTranslator>[] all;
            lock (initers) all = initers.ToArray();
            foreach (var initer in all) initer(this, translator);
        }

        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
            => DoString(Encoding.UTF8.GetBytes(chunk), chunkName, env);

        public object[] DoString(byte[] chunk, string chunkName = "chunk", LuaTable env = null)
        {
            int oldTop = lua_gettop(L);
            int errFunc = load_error_func(L, errorFuncRef);
            Load(chunk, chunkName, env, oldTop);
            if (lua_pcall(L, 0, LUA_MULTRET, errFunc) != 0) ThrowExceptionFromError(oldTop);
            try
            {
                var results = new object[lua_gettop(L) - errFunc];
                for (int i = 0; i < results.Length; i++) results[i] = translator.GetObject(L, errFunc + 1 + i, typeof(object));
                return results;
            }
            finally { lua_settop(L, oldTop); }
        }

        /// <summary>Compiles chunk without running it, as a LuaFunction or a delegate type.</summary>
        public T LoadString<T>(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            int oldTop = lua_gettop(L);
            Load(Encoding.UTF8.GetBytes(chunk), chunkName, env, oldTop);
            try { return (T)translator.GetObject(L, -1, typeof(T)); }
            finally { lua_settop(L, oldTop); }
        }

        void Load(byte[] chunk, string chunkName, LuaTable env, int oldTop)
        {
            if (luaL_loadbufferx(L, chunk, (UIntPtr)chunk.Length, chunkName, null) != 0) ThrowExceptionFromError(oldTop);
            if (env != null)
            {
                lua_getref(L, env.luaReference);
                if (lua_setupvalue(L, -2, 1) == IntPtr.Zero) lua_pop(L, 1);
            }
        }

        public LuaTable NewTable()
        {
            lua_newtable(L);
            return new LuaTable(luaL_ref(L, LUA_REGISTRYINDEX), this);
        }

        /// <summary>Adds a searcher to package.searchers: custom loaders come first, in the order added, and
        /// require(name) hands them name; the path they leave in filepath names the chunk.</summary>
        public void AddLoader(CustomLoader loader)
        {
            int top = lua_gettop(L);
            lua_getref(L, translator.searcherRef);
            translator.PushCSFunction(L, l =>
            {
                string name = lua_tostring(l, 1), path = name;
                byte[] code = loader(ref path);
                if (code == null)
                {
                    lua_pushstring(l, "\n\tno file '" + name + "' in custom loaders");
                    return 1;
                }
                if (luaL_loadbufferx(l, code, (UIntPtr)code.Length, "@" + path, null) != 0)
                    return luaL_error(l, "error loading module " + name + " from custom loader: " + lua_tostring(l, -1));
                lua_pushstring(l, path);
                return 2;
            });
            lua_pushinteger(L, ++loaderCount);
            if (lua_pcall(L, 2, 0, 0) != 0) ThrowExceptionFromError(top);
        }

        /// <summary>Releases the references of Lua objects whose C# side was finalized.</summary>
        public void Tick()
        {
            if (disposed) return;
            while (releasedRefs.TryDequeue(out int r)) luaL_unref(L, LUA_REGISTRYINDEX, r);
            translator.Prune();
        }

        internal void ReleaseRef(int reference, bool fromFinalizer)
        {
            if (disposed) return;
            if (fromFinalizer) releasedRefs.Enqueue(reference);
            else luaL_unref(L, LUA_REGISTRYINDEX, reference);
        }

        /// <summary>Pops the error on top of the stack, restores the stack to oldTop and throws it.</summary>
        public void ThrowExceptionFromError(int oldTop)
        {
            LuaTypes t = lua_type(L, -1);
            string message = t == LuaTypes.LUA_TSTRING || t == LuaTypes.LUA_TNUMBER ? lua_tostring(L, -1)
                : translator.FastGetCSObj(L, -1)?.ToString() ?? "(error object is a " + t + ")";
            lua_settop(L, oldTop);
            throw new LuaException(message);
        }

        public void Dispose()
        {
            if (disposed) return;
            lua_close(L);
            disposed = true;
            ObjectTranslatorPool.Instance.Remove(L);
        }
    }
}
