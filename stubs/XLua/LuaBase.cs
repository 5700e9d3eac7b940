// Stands in for xLua's runtime (LuaBase, LuaTable, LuaFunction), written from how the game and the generated
// wrappers call it, over Debian's Lua 5.3. Each holds a registry reference; a finalized one is released by
// LuaEnv.Tick. Table access and calls run under pcall and throw LuaException on a Lua error.
using System;
using static XLua.LuaDLL.Lua;

namespace XLua
{
    public class LuaBase : IDisposable
    {
        public readonly int luaReference;
        public readonly LuaEnv luaEnv;
        bool disposed;

        public LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        ~LuaBase() { Dispose(false); }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposeManagedResources)
        {
            if (disposed) return;
            disposed = true;
            luaEnv?.ReleaseRef(luaReference, !disposeManagedResources);
        }

        /// <summary>The env's state, after checking that this and the env are alive.</summary>
        protected IntPtr State()
        {
            if (disposed || luaEnv.disposed) throw new ObjectDisposedException(GetType().Name);
            return luaEnv.L;
        }

        protected void Push() => lua_getref(luaEnv.L, luaReference);

        protected T Result<T>(object o) => o == null ? default : (T)o;
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        public TValue Get<TKey, TValue>(TKey key)
        {
            IntPtr L = State();
            int top = lua_gettop(L);
            Push();
            luaEnv.translator.PushAny(L, key);
            if (xlua_pgettable(L, -2) != 0) luaEnv.ThrowExceptionFromError(top);
            // A nil value gives default here even when TValue is a value type, where xLua's own
            // LuaTable.Get throws InvalidCastException for that case.
            try { return Result<TValue>(luaEnv.translator.GetObject(L, -1, typeof(TValue))); }
            finally { lua_settop(L, top); }
        }

        /// <summary>this[key] (metamethods included); default when absent.</summary>
        public T Get<T>(string key) => Get<string, T>(key);

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            IntPtr L = State();
            int top = lua_gettop(L);
            Push();
            luaEnv.translator.PushAny(L, key);
            luaEnv.translator.PushAny(L, value);
            if (xlua_psettable(L, -3) != 0) luaEnv.ThrowExceptionFromError(top);
            lua_settop(L, top);
        }

        public bool ContainsKey<TKey>(TKey key)
        {
            IntPtr L = State();
            int top = lua_gettop(L);
            Push();
            luaEnv.translator.PushAny(L, key);
            if (xlua_pgettable(L, -2) != 0) luaEnv.ThrowExceptionFromError(top);
            bool found = !lua_isnil(L, -1);
            lua_settop(L, top);
            return found;
        }

        /// <summary>The value at a dotted path ("a.b.c"); default when a step is nil.</summary>
        public T GetInPath<T>(string path)
        {
            IntPtr L = State();
            int top = lua_gettop(L);
            Push();
            try
            {
                foreach (string key in path.Split('.'))
                {
                    if (lua_isnil(L, -1)) return default;
                    lua_pushstring(L, key);
                    if (xlua_pgettable(L, -2) != 0) luaEnv.ThrowExceptionFromError(top);
                    lua_remove(L, -2);
                }
                return Result<T>(luaEnv.translator.GetObject(L, -1, typeof(T)));
            }
            finally { lua_settop(L, top); }
        }

        /// <summary>Calls action with each Lua index (1, 2, ...) and value of the array part, up to the first nil.</summary>
        public void IPairs<T>(Action<int, T> action)
        {
            IntPtr L = State();
            int top = lua_gettop(L);
            Push();
            try
            {
                for (int i = 1; lua_rawgeti(L, top + 1, i) != (int)LuaTypes.LUA_TNIL; i++)
                {
                    T value = Result<T>(luaEnv.translator.GetObject(L, -1, typeof(T)));
                    lua_settop(L, top + 1);
                    action(i, value);
                }
            }
            finally { lua_settop(L, top); }
        }

        public override string ToString() => "table :" + luaReference;
    }

    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        /// <summary>Calls the function with args; results are converted to returnTypes (all of them, naturally, when null).</summary>
        internal object[] Invoke(object[] args, Type[] returnTypes)
        {
            IntPtr L = State();
            int oldTop = lua_gettop(L);
            int errFunc = load_error_func(L, luaEnv.errorFuncRef);
            Push();
            lua_checkstack(L, args.Length + 2);
            foreach (object a in args) luaEnv.translator.PushAny(L, a);
            if (lua_pcall(L, args.Length, LUA_MULTRET, errFunc) != 0) luaEnv.ThrowExceptionFromError(oldTop);
            try
            {
                int n = lua_gettop(L) - errFunc;
                var results = new object[returnTypes?.Length ?? n];
                for (int i = 0; i < results.Length && i < n; i++)
                    results[i] = luaEnv.translator.GetObject(L, errFunc + 1 + i, returnTypes?[i] ?? typeof(object));
                return results;
            }
            finally { lua_settop(L, oldTop); }
        }

        /// <summary>The body of the delegates made from Lua functions.</summary>
        internal object InvokeAs(object[] args, Type returnType)
        {
            if (returnType == typeof(void)) { Invoke(args, Type.EmptyTypes); return null; }
            object r = Invoke(args, new[] { returnType })[0];
            return r == null && returnType.IsValueType ? Activator.CreateInstance(returnType) : r;
        }

        public object[] Call(params object[] args) => Invoke(args ?? new object[0], null);
        public void Action() => Invoke(new object[0], Type.EmptyTypes);
        public void Action<T>(T a) => Invoke(new object[] { a }, Type.EmptyTypes);
        public void Action<T1, T2>(T1 a1, T2 a2) => Invoke(new object[] { a1, a2 }, Type.EmptyTypes);
        public void Action<T1, T2, T3>(T1 a1, T2 a2, T3 a3) => Invoke(new object[] { a1, a2, a3 }, Type.EmptyTypes);
        public TResult Func<TResult>() => Result<TResult>(Invoke(new object[0], new[] { typeof(TResult) })[0]);
        public TResult Func<T, TResult>(T a) => Result<TResult>(Invoke(new object[] { a }, new[] { typeof(TResult) })[0]);

        public override string ToString() => "function :" + luaReference;
    }
}
