// Stands in for xLua's runtime (its reflection binding of types without a generated wrapper), written from
// how the project calls it, over Debian's Lua 5.3. It registers a type through the same Utils calls as a
// generated wrapper: public constructors, methods (overloads chosen on the Lua arguments, optional and params
// parameters, out/ref results after the return value), fields, properties, events ('+'/'-'), operators, enums.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using static XLua.LuaDLL.Lua;

namespace XLua
{
    static class ReflectionBinder
    {
        const BindingFlags Inst = BindingFlags.Public | BindingFlags.Instance;
        const BindingFlags Stat = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;

        /// <summary>
        /// Only these eight operator methods become metamethods here. xLua's own reflection also
        /// maps op_Modulus to __mod, so in this stub a type's % operator cannot be reached from
        /// Lua.
        /// </summary>
        static readonly Dictionary<string, string> operators = new Dictionary<string, string>
        {
            ["op_Addition"] = "__add", ["op_Subtraction"] = "__sub", ["op_Multiply"] = "__mul", ["op_Division"] = "__div",
            ["op_UnaryNegation"] = "__unm", ["op_Equality"] = "__eq", ["op_LessThan"] = "__lt", ["op_LessThanOrEqual"] = "__le",
        };

        public static void Bind(ObjectTranslator tr, IntPtr L, Type type)
        {
            tr.reflected.Add(type);
            Utils.BeginObjectRegister(type, L, tr, 0, 0, 0, 0);
            if (!(type.IsAbstract && type.IsSealed))
            {
                foreach (var g in Callable(type.GetMethods(Inst)).GroupBy(m => m.Name))
                    Utils.RegisterFunc(L, Utils.METHOD_IDX, g.Key, new MethodGroup(tr, type, g.Key, g).CallInstance);
                foreach (var f in Visible(type.GetFields(Inst)))
                {
                    FieldInfo fi = f;
                    Utils.RegisterFunc(L, Utils.GETTER_IDX, f.Name, l => { tr.Push(l, fi.GetValue(Self(tr, l, type))); return 1; });
                    if (!f.IsInitOnly) Utils.RegisterFunc(L, Utils.SETTER_IDX, f.Name, l => { fi.SetValue(Self(tr, l, type), tr.GetObject(l, 2, fi.FieldType)); return 0; });
                }
                // Properties with index parameters are skipped, and the object side is closed
                // without an indexer. In this stub, obj[key] therefore never reaches a C# indexer,
                // whereas xLua's own reflection binds indexers as item getters and setters.
                foreach (var p in Visible(type.GetProperties(Inst).Where(p => p.GetIndexParameters().Length == 0)))
                {
                    PropertyInfo pi = p;
                    if (p.GetGetMethod() != null) Utils.RegisterFunc(L, Utils.GETTER_IDX, p.Name, l => { tr.Push(l, Unwrapped(() => pi.GetValue(Self(tr, l, type)))); return 1; });
                    if (p.GetSetMethod() != null) Utils.RegisterFunc(L, Utils.SETTER_IDX, p.Name, l => { object v = tr.GetObject(l, 2, pi.PropertyType); Unwrapped(() => { pi.SetValue(Self(tr, l, type), v); return null; }); return 0; });
                }
                foreach (var e in type.GetEvents(Inst))
                {
                    EventInfo ei = e;
                    Utils.RegisterFunc(L, Utils.METHOD_IDX, e.Name, l =>
                    {
                        object self = Self(tr, l, type);
                        var d = (Delegate)tr.GetObject(l, 3, ei.EventHandlerType);
                        if (xlua_is_eq_str(l, 2, "+")) ei.AddEventHandler(self, d);
                        else if (xlua_is_eq_str(l, 2, "-")) ei.RemoveEventHandler(self, d);
                        else return luaL_error(l, "invalid arguments to " + type + "." + ei.Name + ": expected '+' or '-' and a function");
                        return 0;
                    });
                }
                foreach (var g in Callable(type.GetMethods(Stat)).Where(m => operators.ContainsKey(m.Name)).GroupBy(m => m.Name))
                {
                    var group = new MethodGroup(tr, type, g.Key, g);
                    if (g.Key == "op_UnaryNegation") Utils.RegisterFunc(L, Utils.OBJ_META_IDX, "__unm", l => { lua_settop(l, 1); return group.CallStatic(l); });
                    else Utils.RegisterFunc(L, Utils.OBJ_META_IDX, operators[g.Key], group.CallStatic);
                }
                if (typeof(Delegate).IsAssignableFrom(type) && type.GetMethod("Invoke") is MethodInfo inv)
                    Utils.RegisterFunc(L, Utils.OBJ_META_IDX, "__call", new MethodGroup(tr, type, "Invoke", new[] { inv }).CallInstance);
            }
            Utils.EndObjectRegister(type, L, tr, null, null, null, null, null);

            var ctors = type.IsAbstract || typeof(Delegate).IsAssignableFrom(type) ? new ConstructorInfo[0] : type.GetConstructors();
            Utils.BeginClassRegister(type, L, ctors.Length > 0 || type.IsValueType && !type.IsEnum ? new MethodGroup(tr, type, ".ctor", ctors).Construct : null, 0, 0, 0);
            if (type.IsEnum)
            {
                Utils.RegisterEnumType(L, type);
                Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", l => { tr.TranslateToEnumToTop(l, type, 1); return 1; });
            }
            else
            {
                foreach (var g in Callable(type.GetMethods(Stat)).Where(m => !operators.ContainsKey(m.Name)).GroupBy(m => m.Name))
                    Utils.RegisterFunc(L, Utils.CLS_IDX, g.Key, new MethodGroup(tr, type, g.Key, g).CallStatic);
                foreach (var f in Visible(type.GetFields(Stat)))
                {
                    FieldInfo fi = f;
                    Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, f.Name, l => { tr.Push(l, fi.GetValue(null)); return 1; });
                    if (!f.IsInitOnly && !f.IsLiteral) Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, f.Name, l => { fi.SetValue(null, tr.GetObject(l, 1, fi.FieldType)); return 0; });
                }
                foreach (var p in Visible(type.GetProperties(Stat).Where(p => p.GetIndexParameters().Length == 0)))
                {
                    PropertyInfo pi = p;
                    if (p.GetGetMethod() != null) Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, p.Name, l => { tr.Push(l, Unwrapped(() => pi.GetValue(null))); return 1; });
                    if (p.GetSetMethod() != null) Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, p.Name, l => { object v = tr.GetObject(l, 1, pi.PropertyType); Unwrapped(() => { pi.SetValue(null, v); return null; }); return 0; });
                }
            }
            Utils.EndClassRegister(type, L, tr);
        }

        static IEnumerable<MethodInfo> Callable(IEnumerable<MethodInfo> ms) => ms.Where(m => !m.ContainsGenericParameters);

        /// <summary>One member per name: the most derived where a member hides another.</summary>
        static IEnumerable<T> Visible<T>(IEnumerable<T> members) where T : MemberInfo
            => members.GroupBy(m => m.Name).Select(g => g.OrderBy(m => Depth(m.DeclaringType)).Last());

        static int Depth(Type t) { int d = 0; for (; t != null; t = t.BaseType) d++; return d; }

        static object Self(ObjectTranslator tr, IntPtr L, Type type)
        {
            object self = tr.FastGetCSObj(L, 1);
            if (self == null) throw new ArgumentException("expected a " + type + " as self: call methods with ':'");
            return self;
        }

        internal static object Unwrapped(Func<object> f)
        {
            try { return f(); }
            catch (TargetInvocationException e) when (e.InnerException != null) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>A method's overloads; the call picks the one that fits the Lua arguments best.</summary>
        sealed class MethodGroup
        {
            readonly ObjectTranslator tr;
            readonly Type type;
            readonly string name;
            readonly MethodBase[] methods;
            readonly ParameterInfo[][] parameters;

            public MethodGroup(ObjectTranslator tr, Type type, string name, IEnumerable<MethodBase> methods)
            {
                this.tr = tr; this.type = type; this.name = name;
                this.methods = methods.ToArray();
                parameters = this.methods.Select(m => m.GetParameters()).ToArray();
            }

            public int CallInstance(IntPtr L) => Call(L, 2, Self(tr, L, type));
            public int CallStatic(IntPtr L) => Call(L, 1, null);

            public int Construct(IntPtr L)
            {
                if (type.IsValueType && lua_gettop(L) == 1) { tr.Push(L, Activator.CreateInstance(type)); return 1; }
                return Call(L, 2, null);
            }

            int Call(IntPtr L, int first, object self)
            {
                int top = lua_gettop(L), best = -1, bestScore = -1;
                for (int i = 0; i < methods.Length; i++)
                {
                    int s = Score(L, first, top, parameters[i]);
                    // The overload with the highest sum of fits wins, and a tie keeps the earlier
                    // one because the test is strictly greater. xLua's own reflection instead
                    // calls the first overload whose arguments pass its check.
                    if (s > bestScore) { best = i; bestScore = s; }
                }
                if (best < 0) return luaL_error(L, "invalid arguments to " + type + (name == ".ctor" ? " constructor!" : "." + name + "!"));
                ParameterInfo[] ps = parameters[best];
                object[] args = Arguments(L, first, top, ps);
                MethodBase m = methods[best];
                object ret = Unwrapped(() => m is ConstructorInfo c ? c.Invoke(args) : m.Invoke(self, args));
                int n = 0;
                if (m is ConstructorInfo || ((MethodInfo)m).ReturnType != typeof(void)) { tr.Push(L, ret); n++; }
                for (int i = 0; i < ps.Length; i++)
                    if (ps[i].ParameterType.IsByRef) { tr.Push(L, args[i]); n++; }
                return n;
            }

            static bool IsOut(ParameterInfo p) => p.IsOut && !p.IsIn && p.ParameterType.IsByRef;
            static bool IsParams(ParameterInfo p) => p.IsDefined(typeof(ParamArrayAttribute), false);

            /// <summary>The sum of the arguments' fits, or -1 when the overload cannot take them.</summary>
            int Score(IntPtr L, int first, int top, ParameterInfo[] ps)
            {
                int arg = first, score = 0;
                for (int i = 0; i < ps.Length; i++)
                {
                    ParameterInfo p = ps[i];
                    if (IsOut(p)) continue;
                    if (i == ps.Length - 1 && IsParams(p))
                    {
                        if (arg == top && tr.Match(L, arg, p.ParameterType) > 1) return score + tr.Match(L, arg, p.ParameterType);
                        for (; arg <= top; arg++)
                        {
                            int m = tr.Match(L, arg, p.ParameterType.GetElementType());
                            if (m == 0) return -1;
                            score += m;
                        }
                        return score;
                    }
                    if (arg > top) { if (p.IsOptional) continue; return -1; }
                    int s = tr.Match(L, arg++, p.ParameterType);
                    if (s == 0) return -1;
                    score += s;
                }
                return arg > top ? score : -1;
            }

            object[] Arguments(IntPtr L, int first, int top, ParameterInfo[] ps)
            {
                var args = new object[ps.Length];
                int arg = first;
                for (int i = 0; i < ps.Length; i++)
                {
                    ParameterInfo p = ps[i];
                    Type t = p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
                    if (IsOut(p)) args[i] = t.IsValueType ? Activator.CreateInstance(t) : null;
                    else if (i == ps.Length - 1 && IsParams(p) && !(arg == top && tr.Match(L, arg, t) > 1))
                    {
                        Type et = t.GetElementType();
                        var rest = Array.CreateInstance(et, Math.Max(0, top - arg + 1));
                        for (int k = 0; arg <= top; k++, arg++) rest.SetValue(tr.GetObject(L, arg, et), k);
                        args[i] = rest;
                    }
                    else if (arg > top) args[i] = p.HasDefaultValue ? p.DefaultValue : Type.Missing;
                    else args[i] = tr.GetObject(L, arg++, t) ?? (t.IsValueType ? Activator.CreateInstance(t) : null);
                }
                return args;
            }
        }
    }
}
