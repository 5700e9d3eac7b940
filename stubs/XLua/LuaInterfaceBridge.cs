// Stands in for xLua's run-time interface bridge (used for interfaces without a generated bridge): a
// Lua table passed where a C# interface is expected becomes a proxy whose methods call the table's
// function of the same name with the table as self, converting the result to the return type.
using System;
using System.Reflection;

namespace XLua
{
    public class LuaInterfaceBridge : DispatchProxy
    {
        LuaTable table;

        internal static object Create(Type interfaceType, LuaTable table)
        {
            var proxy = DispatchProxy.Create(interfaceType, typeof(LuaInterfaceBridge));
            ((LuaInterfaceBridge)proxy).table = table;
            return proxy;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            var fn = table.Get<LuaFunction>(targetMethod.Name);
            if (fn == null) throw new LuaException("no such function " + targetMethod.Name);
            var all = new object[(args?.Length ?? 0) + 1];
            all[0] = table;
            args?.CopyTo(all, 1);
            return fn.InvokeAs(all, targetMethod.ReturnType);
        }
    }
}
