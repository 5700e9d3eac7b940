// Stands in for xLua's runtime (ObjectTranslator, ObjectTranslatorPool), written from how the generated
// wrappers and the game call it, over Debian's Lua 5.3. C# objects live in Lua as 8-byte userdata (object id,
// magic) with one metatable per type, built by the type's generated wrapper or, without one, by reflection.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using XLua.LuaDLL;
using static XLua.LuaDLL.Lua;

namespace XLua
{
    public class ObjectTranslatorPool
    {
        public static ObjectTranslatorPool Instance { get; } = new ObjectTranslatorPool();
        readonly Dictionary<IntPtr, ObjectTranslator> byState = new Dictionary<IntPtr, ObjectTranslator>();

        /// <summary>The translator of L's env; a coroutine thread is found through its main thread.</summary>
        public ObjectTranslator Find(IntPtr L)
        {
            lock (byState)
            {
                if (byState.TryGetValue(L, out var t)) return t;
            }
            lua_rawgeti(L, LUA_REGISTRYINDEX, LUA_RIDX_MAINTHREAD);
            IntPtr main = lua_tothread(L, -1);
            lua_pop(L, 1);
            lock (byState) return byState.TryGetValue(main, out var t) ? t : null;
        }

        internal void Add(IntPtr L, ObjectTranslator t) { lock (byState) byState[L] = t; }
        internal void Remove(IntPtr L) { lock (byState) byState.Remove(L); }
    }

    public partial class ObjectTranslator
    {
        const int MAGIC = 0x4C554158;
        public readonly LuaEnv luaEnv;
        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeIds = new Stack<int>();
        readonly Dictionary<object, int> idOfObject = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<object, int> idOfEnum = new Dictionary<object, int>();
        readonly List<lua_CSFunction> functions = new List<lua_CSFunction>();
        readonly Dictionary<Type, Action<IntPtr>> wrapLoaders = new Dictionary<Type, Action<IntPtr>>();
        internal readonly Dictionary<Type, Func<int, LuaEnv, LuaBase>> bridgeCreators = new Dictionary<Type, Func<int, LuaEnv, LuaBase>>();
        readonly Dictionary<Type, int> metaRefs = new Dictionary<Type, int>(), classRefs = new Dictionary<Type, int>();
        internal readonly HashSet<Type> reflected = new HashSet<Type>();
        readonly Dictionary<(int, Type), WeakReference<Delegate>> delegates = new Dictionary<(int, Type), WeakReference<Delegate>>();
        // Registry references to the boot chunk's helpers and tables.
        internal int wrapRef, makeMetaRef, makeClassRef, gettableRef, settableRef, errorFuncRef, fnKeyRef, searcherRef,
            cacheRef, fixedRef, importRef, gcRef, tostringRef, eqRef;

        // The helpers, in Lua. wrap: the trampoline that raises a C# function's error inside the VM.
        const string Boot = @"
local error, rawget, rawset, setmetatable, type, tostring = error, rawget, rawset, setmetatable, type, tostring
local traceback, insert = debug.traceback, table.insert
local H = {}
local function chk(ok, ...)
  if ok then return ... end
  error((...), 2)
end
function H.wrap(f) return function(...) return chk(f(...)) end end
function H.make_meta(meta, methods, getters, setters, base)
  local bi, bn = base and base.__index, base and base.__newindex
  meta.__index = function(o, k)
    local v = methods[k]
    if v ~= nil then return v end
    v = getters[k]
    if v ~= nil then return v(o) end
    if bi then return bi(o, k) end
    if type(k) == 'number' and methods.get_Item then return methods.get_Item(o, k) end
    return nil
  end
  meta.__newindex = function(o, k, v)
    local s = setters[k]
    if s ~= nil then return s(o, v) end
    if bn then return bn(o, k, v) end
    if type(k) == 'number' and methods.set_Item then return methods.set_Item(o, k, v) end
    error('no settable member ' .. tostring(k), 2)
  end
end
function H.make_class(cls, meta, getters, setters, base, import, name)
  meta.__index = function(t, k)
    local g = getters[k]
    if g ~= nil then return g() end
    if base then local v = base[k] if v ~= nil then return v end end
    if type(k) == 'string' then
      local n = import(name .. '.' .. k)
      if n ~= nil and n ~= true then rawset(t, k, n) return n end
    end
    return nil
  end
  meta.__newindex = function(t, k, v)
    local s = setters[k]
    if s ~= nil then return s(v) end
    if base then base[k] = v return end
    error('no settable static member ' .. tostring(k), 2)
  end
  setmetatable(cls, meta)
end
function H.gettable(t, k) return t[k] end
function H.settable(t, k, v) t[k] = v end
function H.errfunc(e)
  if type(e) ~= 'string' then e = tostring(e) end
  return traceback(e, 2)
end
local keys, nkeys = setmetatable({}, {__mode = 'k'}), 0
function H.fnkey(f)
  local k = keys[f]
  if not k then nkeys = nkeys + 1 k = nkeys keys[f] = k end
  return k
end
function H.add_searcher(f, pos) insert(package.searchers, pos, f) end
H.cache = setmetatable({}, {__mode = 'v'})
H.fixed = {}
function H.setup(import)
  local function ns(path)
    return setmetatable({}, {__index = function(t, k)
      if type(k) ~= 'string' then return nil end
      local full = path and (path .. '.' .. k) or k
      local v = import(full)
      if v == true then v = ns(full) end
      if v ~= nil then rawset(t, k, v) end
      return v
    end})
  end
  CS = ns(nil)
  typeof = function(t) return t.UnderlyingSystemType end
end
return H
";

        internal ObjectTranslator(LuaEnv env, IntPtr L)
        {
            luaEnv = env;
            ObjectTranslatorPool.Instance.Add(L, this);
            byte[] boot = System.Text.Encoding.UTF8.GetBytes(Boot);
            if (luaL_loadbufferx(L, boot, (UIntPtr)boot.Length, "xlua_boot", null) != 0 || lua_pcall(L, 0, 1, 0) != 0)
                throw new LuaException(lua_tostring(L, -1));
            int H = lua_gettop(L);
            int Field(string name) { lua_pushstring(L, name); lua_rawget(L, H); return luaL_ref(L, LUA_REGISTRYINDEX); }
            wrapRef = Field("wrap"); makeMetaRef = Field("make_meta"); makeClassRef = Field("make_class");
            gettableRef = Field("gettable"); settableRef = Field("settable"); errorFuncRef = Field("errfunc");
            fnKeyRef = Field("fnkey"); searcherRef = Field("add_searcher"); cacheRef = Field("cache"); fixedRef = Field("fixed");
            PushCSFunction(L, Import); importRef = luaL_ref(L, LUA_REGISTRYINDEX);
            PushCSFunction(L, Collect); gcRef = luaL_ref(L, LUA_REGISTRYINDEX);
            PushCSFunction(L, ToStringOf); tostringRef = luaL_ref(L, LUA_REGISTRYINDEX);
            PushCSFunction(L, EqualsOf); eqRef = luaL_ref(L, LUA_REGISTRYINDEX);
            lua_pushstring(L, "setup"); lua_rawget(L, H);
            lua_getref(L, importRef);
            if (lua_pcall(L, 1, 0, 0) != 0) throw new LuaException(lua_tostring(L, -1));
            lua_settop(L, H - 1);
        }

        // ---- C# functions as Lua values: one native entry point, a catch-all, and the Lua-side trampoline.

        static readonly lua_CSFunction dispatch = Dispatch;
        static readonly IntPtr dispatchPtr = Marshal.GetFunctionPointerForDelegate(dispatch);

        /// <summary>Calls the C# function named by upvalue 1; returns true and its results, or false and the
        /// message of its luaL_error or exception, which the trampoline raises inside Lua.</summary>
        static int Dispatch(IntPtr L)
        {
            string saved = pendingError, error = null;
            pendingError = null;
            int n = 0;
            try
            {
                var translator = ObjectTranslatorPool.Instance.Find(L);
                n = translator.functions[(int)lua_tointegerx(L, lua_upvalueindex(1), out _)](L);
                error = pendingError;
            }
            catch (Exception e)
            {
                error = "c# exception:" + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
            }
            pendingError = saved;
            lua_checkstack(L, 2);
            if (error != null)
            {
                lua_settop(L, 0);
                lua_pushboolean(L, false);
                lua_pushstring(L, error);
                return 2;
            }
            if (n < 0) n = 0;
            lua_pushboolean(L, true);
            lua_rotate(L, -(n + 1), 1);
            return n + 1;
        }

        /// <summary>Pushes f as a Lua function (kept alive for the env's life).</summary>
        public void PushCSFunction(IntPtr L, lua_CSFunction f)
        {
            functions.Add(f);
            lua_getref(L, wrapRef);
            lua_pushinteger(L, functions.Count - 1);
            lua_pushcclosure(L, dispatchPtr, 1);
            lua_pcall(L, 1, 1, 0);
        }

        // ---- Registration.

        public void DelayWrapLoader(Type type, Action<IntPtr> loader) => wrapLoaders[type] = loader;

        public void AddInterfaceBridgeCreator(Type type, Func<int, LuaEnv, LuaBase> creator) => bridgeCreators[type] = creator;

        void Register(IntPtr L, Type type)
        {
            if (wrapLoaders.TryGetValue(type, out var load)) load(L);
            else ReflectionBinder.Bind(this, L, type);
        }

        int MetaRef(IntPtr L, Type type)
        {
            if (!metaRefs.TryGetValue(type, out int r)) { Register(L, type); r = metaRefs[type]; }
            return r;
        }

        internal void PushClass(IntPtr L, Type type)
        {
            if (!classRefs.TryGetValue(type, out int r))
            {
                if (!metaRefs.ContainsKey(type)) Register(L, type);
                r = classRefs[type];
            }
            lua_getref(L, r);
        }

        /// <summary>Utils.EndObjectRegister: meta, methods, getters and setters are on top.</summary>
        internal void FinishObjectMeta(IntPtr L, Type type)
        {
            int meta = lua_gettop(L) - 3;
            SetIfAbsent(L, meta, "__gc", gcRef);
            SetIfAbsent(L, meta, "__tostring", tostringRef);
            SetIfAbsent(L, meta, "__eq", eqRef);
            if (type.IsArray)
            {
                Utils.RegisterFunc(L, meta + 1, "get_Item", l => { Push(l, ((Array)FastGetCSObj(l, 1)).GetValue(lua_tointegerx(l, 2, out _))); return 1; });
                Utils.RegisterFunc(L, meta + 1, "set_Item", l => { ((Array)FastGetCSObj(l, 1)).SetValue(GetObject(l, 3, type.GetElementType()), lua_tointegerx(l, 2, out _)); return 0; });
            }
            lua_getref(L, makeMetaRef);
            for (int i = 0; i < 4; i++) lua_pushvalue(L, meta + i);
            Type b = type.BaseType;
            if (!reflected.Contains(type) && b != null && b != typeof(object) && b != typeof(ValueType) && b != typeof(Enum))
                lua_getref(L, MetaRef(L, b));
            else lua_pushnil(L);
            if (lua_pcall(L, 5, 0, 0) != 0) throw new LuaException(lua_tostring(L, -1));
            lua_pushvalue(L, meta);
            metaRefs[type] = luaL_ref(L, LUA_REGISTRYINDEX);
            lua_settop(L, meta - 1);
        }

        static void SetIfAbsent(IntPtr L, int table, string key, int valueRef)
        {
            lua_pushstring(L, key);
            if (lua_rawget(L, table) != (int)LuaTypes.LUA_TNIL) { lua_pop(L, 1); return; }
            lua_pop(L, 1);
            lua_pushstring(L, key);
            lua_getref(L, valueRef);
            lua_rawset(L, table);
        }

        /// <summary>Utils.EndClassRegister: class table, its metatable, getters and setters are on top.</summary>
        internal void FinishClass(IntPtr L, Type type)
        {
            int cls = lua_gettop(L) - 3;
            lua_pushstring(L, "UnderlyingSystemType");
            PushCSFunction(L, l => { Push(l, type); return 1; });
            lua_rawset(L, cls + 2);
            lua_getref(L, makeClassRef);
            for (int i = 0; i < 4; i++) lua_pushvalue(L, cls + i);
            Type b = type.BaseType;
            if (!reflected.Contains(type) && b != null && b != typeof(object) && b != typeof(ValueType) && b != typeof(Enum))
                PushClass(L, b);
            else lua_pushnil(L);
            lua_getref(L, importRef);
            lua_pushstring(L, TypeNames.NameOf(type));
            if (lua_pcall(L, 7, 0, 0) != 0) throw new LuaException(lua_tostring(L, -1));
            lua_pushvalue(L, cls);
            classRefs[type] = luaL_ref(L, LUA_REGISTRYINDEX);
            lua_settop(L, cls - 1);
        }

        /// <summary>CS.a.b: the class table of the type named a.b, true for a namespace, nil otherwise.</summary>
        int Import(IntPtr L)
        {
            string name = lua_tostring(L, 1);
            Type t = TypeNames.Find(name);
            // A name that is neither a type nor a namespace of a scanned type gives nil here. So,
            // in this stub, CS.Foo for an unknown Foo is nil, while xLua hands back a new package
            // table for any unknown name.
            if (t != null) PushClass(L, t);
            else if (TypeNames.IsNamespace(name)) lua_pushboolean(L, true);
            else lua_pushnil(L);
            return 1;
        }

        int Collect(IntPtr L)
        {
            int id = IdAt(L, 1);
            if (id < 0 || objects[id] == null) return 0;
            object o = objects[id];
            if (idOfObject.TryGetValue(o, out int cur) && cur == id) idOfObject.Remove(o);
            objects[id] = null;
            freeIds.Push(id);
            return 0;
        }

        int ToStringOf(IntPtr L)
        {
            object o = FastGetCSObj(L, 1);
            // In this stub, tostring gives only the object's own ToString, or "null" when no C#
            // object is found. xLua appends ": " and the object's hash code, and gives "<invalid
            // c# object>" for a missing object.
            lua_pushstring(L, o == null ? "null" : o.ToString() ?? "");
            return 1;
        }

        int EqualsOf(IntPtr L)
        {
            object a = FastGetCSObj(L, 1), b = FastGetCSObj(L, 2);
            lua_pushboolean(L, a == null ? b == null : a.Equals(b));
            return 1;
        }

        // ---- C# to Lua.

        public void PushAny(IntPtr L, object o) => Push(L, o);

        public void Push(IntPtr L, object o)
        {
            switch (o)
            {
                case null: lua_pushnil(L); return;
                case string s: lua_pushstring(L, s); return;
                case bool b: lua_pushboolean(L, b); return;
                case int or uint or long or short or ushort or byte or sbyte or char:
                    lua_pushinteger(L, Convert.ToInt64(o)); return;
                case ulong u: lua_pushinteger(L, unchecked((long)u)); return;
                // A decimal becomes a Lua float here and keeps only double precision. xLua pushes
                // a decimal as a full-precision C# value instead.
                case float or double or decimal: lua_pushnumber(L, Convert.ToDouble(o)); return;
                case byte[] bytes: lua_pushbytes(L, bytes); return;
                case LuaBase lb: lua_getref(L, lb.luaReference); return;
            }
            Type t = o.GetType();
            int meta = MetaRef(L, t);
            bool isEnum = t.IsEnum, isClass = !t.IsValueType;
            if (isEnum ? idOfEnum.TryGetValue(o, out int id) : isClass && idOfObject.TryGetValue(o, out id))
            {
                lua_getref(L, cacheRef);
                lua_rawgeti(L, -1, id);
                lua_remove(L, -2);
                if (!lua_isnil(L, -1)) return;
                lua_pop(L, 1);
            }
            id = freeIds.Count > 0 ? freeIds.Pop() : objects.Count;
            if (id == objects.Count) objects.Add(o); else objects[id] = o;
            IntPtr p = lua_newuserdata(L, 8);
            Marshal.WriteInt32(p, id);
            Marshal.WriteInt32(p, 4, MAGIC);
            lua_getref(L, meta);
            lua_setmetatable(L, -2);
            lua_getref(L, isEnum ? fixedRef : cacheRef);
            lua_pushvalue(L, -2);
            lua_rawseti(L, -2, id);
            lua_pop(L, 1);
            if (isEnum)
            {
                idOfEnum[o] = id;
                lua_getref(L, cacheRef);
                lua_pushvalue(L, -2);
                lua_rawseti(L, -2, id);
                lua_pop(L, 1);
            }
            else if (isClass) idOfObject[o] = id;
        }

        /// <summary>Writes a changed struct back into the userdata at idx.</summary>
        public void Update(IntPtr L, int idx, object o)
        {
            int id = IdAt(L, idx);
            if (id >= 0) objects[id] = o;
        }

        public void TranslateToEnumToTop(IntPtr L, Type type, int idx)
        {
            if (lua_type(L, idx) == LuaTypes.LUA_TNUMBER) Push(L, Enum.ToObject(type, lua_tointegerx(L, idx, out _)));
            else if (lua_type(L, idx) == LuaTypes.LUA_TSTRING) Push(L, Enum.Parse(type, lua_tostring(L, idx)));
            else throw new ArgumentException("invalid value for enum " + type);
        }

        // ---- Lua to C#.

        int IdAt(IntPtr L, int idx)
        {
            if (lua_type(L, idx) != LuaTypes.LUA_TUSERDATA || lua_rawlen(L, idx) != 8) return -1;
            IntPtr p = lua_touserdata(L, idx);
            return Marshal.ReadInt32(p, 4) == MAGIC ? Marshal.ReadInt32(p) : -1;
        }

        public object FastGetCSObj(IntPtr L, int idx)
        {
            int id = IdAt(L, idx);
            return id >= 0 && id < objects.Count ? objects[id] : null;
        }

        internal int Ref(IntPtr L, int idx)
        {
            lua_pushvalue(L, idx);
            return luaL_ref(L, LUA_REGISTRYINDEX);
        }

        public bool Assignable<T>(IntPtr L, int idx) => Match(L, idx, typeof(T)) > 0;

        public void Get<T>(IntPtr L, int idx, out T value)
        {
            object o = GetObject(L, idx, typeof(T));
            value = o == null ? default : (T)o;
        }

        public T GetDelegate<T>(IntPtr L, int idx) where T : class => GetObject(L, idx, typeof(T)) as T;

        static bool IsIntegral(Type t) => t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte)
            || t == typeof(uint) || t == typeof(ulong) || t == typeof(ushort) || t == typeof(sbyte) || t == typeof(char);
        static bool IsReal(Type t) => t == typeof(float) || t == typeof(double) || t == typeof(decimal);

        static Type ListOf(Type t)
        {
            if (!t.IsGenericType || t.GetGenericArguments().Length != 1) return null;
            Type l = typeof(List<>).MakeGenericType(t.GetGenericArguments());
            return t.IsAssignableFrom(l) ? l : null;
        }

        static Type DictionaryOf(Type t)
        {
            if (!t.IsGenericType || t.GetGenericArguments().Length != 2) return null;
            Type d = typeof(Dictionary<,>).MakeGenericType(t.GetGenericArguments());
            return t.IsAssignableFrom(d) ? d : null;
        }

        /// <summary>How well the Lua value at idx fits t: 0 not at all, higher is closer.</summary>
        internal int Match(IntPtr L, int idx, Type t)
        {
            if (t.IsByRef) t = t.GetElementType();
            LuaTypes lt = lua_type(L, idx);
            Type nt = Nullable.GetUnderlyingType(t);
            if (lt == LuaTypes.LUA_TNIL || lt == LuaTypes.LUA_TNONE) return !t.IsValueType || nt != null ? 1 : 0;
            if (t == typeof(object)) return 1;
            if (nt != null) t = nt;
            switch (lt)
            {
                case LuaTypes.LUA_TNUMBER:
                    bool integer = lua_isinteger(L, idx) != 0;
                    if (IsIntegral(t)) return integer ? 3 : lua_tonumber(L, idx) % 1 == 0 ? 1 : 0;
                    if (IsReal(t)) return integer ? 2 : 3;
                    return t.IsEnum || t == typeof(string) ? 1 : 0;
                case LuaTypes.LUA_TSTRING: return t == typeof(string) ? 3 : t == typeof(byte[]) ? 2 : 0;
                case LuaTypes.LUA_TBOOLEAN: return t == typeof(bool) ? 3 : 0;
                case LuaTypes.LUA_TFUNCTION:
                    return t == typeof(LuaFunction) ? 3 : typeof(Delegate).IsAssignableFrom(t) || t == typeof(LuaBase) ? 2 : 0;
                case LuaTypes.LUA_TTABLE:
                    if (t == typeof(LuaTable)) return 3;
                    return t == typeof(LuaBase) || t.IsArray || ListOf(t) != null || DictionaryOf(t) != null || bridgeCreators.ContainsKey(t) || t.IsInterface ? 2 : 0;
                case LuaTypes.LUA_TUSERDATA:
                    object o = FastGetCSObj(L, idx);
                    return o == null ? 0 : o.GetType() == t ? 4 : t.IsInstanceOfType(o) ? 3 : 0;
            }
            return 0;
        }

        /// <summary>The Lua value at idx as a t; nil gives null. Throws when it cannot be one.</summary>
        public object GetObject(IntPtr L, int idx, Type t)
        {
            if (t.IsByRef) t = t.GetElementType();
            idx = lua_absindex(L, idx);
            LuaTypes lt = lua_type(L, idx);
            if (lt == LuaTypes.LUA_TNIL || lt == LuaTypes.LUA_TNONE) return null;
            t = Nullable.GetUnderlyingType(t) ?? t;
            bool any = t == typeof(object);
            if (t == typeof(bool)) return lua_toboolean(L, idx);
            switch (lt)
            {
                case LuaTypes.LUA_TNUMBER:
                    bool integer = lua_isinteger(L, idx) != 0;
                    if (any) return integer ? (object)lua_tointegerx(L, idx, out _) : lua_tonumber(L, idx);
                    if (t.IsEnum) return Enum.ToObject(t, lua_tointegerx(L, idx, out _));
                    if (IsIntegral(t)) return Convert.ChangeType(integer ? lua_tointegerx(L, idx, out _) : (long)lua_tonumber(L, idx), t);
                    if (IsReal(t)) return Convert.ChangeType(lua_tonumber(L, idx), t);
                    if (t == typeof(string)) return lua_tostring(L, idx);
                    break;
                case LuaTypes.LUA_TSTRING:
                    if (any || t == typeof(string)) return lua_tostring(L, idx);
                    if (t == typeof(byte[])) return lua_tobytes(L, idx);
                    if (t.IsEnum) return Enum.Parse(t, lua_tostring(L, idx));
                    break;
                case LuaTypes.LUA_TBOOLEAN:
                    if (any || t == typeof(bool)) return lua_toboolean(L, idx);
                    break;
                case LuaTypes.LUA_TFUNCTION:
                    if (any || t == typeof(LuaFunction) || t == typeof(LuaBase)) return new LuaFunction(Ref(L, idx), luaEnv);
                    if (typeof(Delegate).IsAssignableFrom(t)) return DelegateOf(L, idx, t);
                    break;
                case LuaTypes.LUA_TTABLE:
                    if (any || t == typeof(LuaTable) || t == typeof(LuaBase)) return new LuaTable(Ref(L, idx), luaEnv);
                    return TableAs(L, idx, t);
                case LuaTypes.LUA_TUSERDATA:
                    object o = FastGetCSObj(L, idx);
                    if (o == null || any || t.IsInstanceOfType(o)) return o;
                    if (o is IConvertible && (IsIntegral(t) || IsReal(t) || t.IsEnum))
                        return t.IsEnum ? Enum.ToObject(t, o) : Convert.ChangeType(o, t);
                    break;
            }
            throw new InvalidCastException("cannot convert a Lua " + lt.ToString().Substring(5).ToLower() + " to " + t);
        }

        object TableAs(IntPtr L, int idx, Type t)
        {
            if (t.IsArray)
            {
                Type et = t.GetElementType();
                var a = Array.CreateInstance(et, (int)lua_rawlen(L, idx));
                for (int i = 0; i < a.Length; i++) a.SetValue(RawItem(L, idx, i + 1, et), i);
                return a;
            }
            Type lt = ListOf(t);
            if (lt != null)
            {
                var list = (IList)Activator.CreateInstance(lt);
                Type et = lt.GetGenericArguments()[0];
                int n = (int)lua_rawlen(L, idx);
                for (int i = 1; i <= n; i++) list.Add(RawItem(L, idx, i, et));
                return list;
            }
            Type dt = DictionaryOf(t);
            if (dt != null)
            {
                var d = (IDictionary)Activator.CreateInstance(dt);
                Type[] kv = dt.GetGenericArguments();
                lua_pushnil(L);
                while (lua_next(L, idx) != 0)
                {
                    d[GetObject(L, -2, kv[0])] = GetObject(L, -1, kv[1]);
                    lua_pop(L, 1);
                }
                return d;
            }
            if (bridgeCreators.TryGetValue(t, out var create)) return create(Ref(L, idx), luaEnv);
            if (t.IsInterface) return LuaInterfaceBridge.Create(t, new LuaTable(Ref(L, idx), luaEnv));
            throw new InvalidCastException("cannot convert a Lua table to " + t);
        }

        object RawItem(IntPtr L, int idx, int i, Type t)
        {
            lua_rawgeti(L, idx, i);
            try { return GetObject(L, -1, t); } finally { lua_pop(L, 1); }
        }

        // ---- Lua functions as delegates: one delegate per Lua function and delegate type, so '-' finds what '+' added.

        static readonly ConcurrentDictionary<Type, Func<LuaFunction, Delegate>> factories = new ConcurrentDictionary<Type, Func<LuaFunction, Delegate>>();

        Delegate DelegateOf(IntPtr L, int idx, Type type)
        {
            lua_getref(L, fnKeyRef);
            lua_pushvalue(L, idx);
            lua_pcall(L, 1, 1, 0);
            int key = (int)lua_tointegerx(L, -1, out _);
            lua_pop(L, 1);
            if (delegates.TryGetValue((key, type), out var weak) && weak.TryGetTarget(out var d)) return d;
            d = factories.GetOrAdd(type, MakeFactory)(new LuaFunction(Ref(L, idx), luaEnv));
            delegates[(key, type)] = new WeakReference<Delegate>(d);
            return d;
        }

        static Func<LuaFunction, Delegate> MakeFactory(Type type)
        {
            MethodInfo invoke = type.GetMethod("Invoke");
            var ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            var fn = Expression.Parameter(typeof(LuaFunction), "fn");
            Expression body = Expression.Call(fn, typeof(LuaFunction).GetMethod(nameof(LuaFunction.InvokeAs), BindingFlags.NonPublic | BindingFlags.Instance),
                Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))),
                Expression.Constant(invoke.ReturnType, typeof(Type)));
            if (invoke.ReturnType != typeof(void)) body = Expression.Convert(body, invoke.ReturnType);
            var inner = Expression.Lambda(type, body, ps);
            return Expression.Lambda<Func<LuaFunction, Delegate>>(inner, fn).Compile();
        }

        /// <summary>LuaEnv.Tick: forgets delegates that were collected.</summary>
        internal void Prune()
        {
            foreach (var k in delegates.Where(p => !p.Value.TryGetTarget(out _)).Select(p => p.Key).ToList()) delegates.Remove(k);
        }
    }

    /// <summary>Types by their Lua name (namespace.Outer.Nested) over all loaded assemblies, the game's first.</summary>
    static class TypeNames
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static readonly HashSet<string> namespaces = new HashSet<string>();
        static int assemblies;

        public static string NameOf(Type t) => (t.FullName ?? t.Name).Replace('+', '.');

        public static Type Find(string name)
        {
            lock (types)
            {
                if (!types.TryGetValue(name, out Type t) && Scan()) types.TryGetValue(name, out t);
                return t;
            }
        }

        public static bool IsNamespace(string name) { lock (types) return namespaces.Contains(name); }

        static bool Scan()
        {
            var all = AppDomain.CurrentDomain.GetAssemblies();
            if (all.Length == assemblies) return false;
            assemblies = all.Length;
            foreach (var asm in all.OrderBy(a => a == typeof(TypeNames).Assembly ? 0 : 1))
            {
                Type[] ts;
                try { ts = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(x => x != null).ToArray(); }
                foreach (Type t in ts)
                {
                    if (t.FullName == null || t.FullName.IndexOfAny(new[] { '<', '`' }) >= 0) continue;
                    string name = NameOf(t);
                    if (!types.ContainsKey(name)) types[name] = t;
                    for (string ns = t.Namespace; !string.IsNullOrEmpty(ns); ns = ns.Contains('.') ? ns.Substring(0, ns.LastIndexOf('.')) : null)
                        namespaces.Add(ns);
                }
            }
            return true;
        }
    }
}
