// Stands in for xLua's runtime (Utils, the registration calls of the generated wrappers), written from how
// the wrappers call it, over Debian's Lua 5.3. A registration pushes four tables: for the object side the
// metatable (-4), methods (-3), getters (-2) and setters (-1); for the class side the class table (-4), its
// metatable (-3), static getters (-2) and static setters (-1). The End calls build __index/__newindex over them.
using System;
using XLua.LuaDLL;
using static XLua.LuaDLL.Lua;

namespace XLua
{
    public static class Utils
    {
        public const int OBJ_META_IDX = -4, METHOD_IDX = -3, GETTER_IDX = -2, SETTER_IDX = -1;
        public const int CLS_IDX = -4, CLS_META_IDX = -3, CLS_GETTER_IDX = -2, CLS_SETTER_IDX = -1;

        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count,
            int getter_count, int setter_count, int type_id = -1)
        {
            lua_createtable(L, 0, meta_count + 5);
            lua_createtable(L, 0, method_count);
            lua_createtable(L, 0, getter_count);
            lua_createtable(L, 0, setter_count);
        }

        /// <summary>The extra arguments (indexers, base type) are never given by the project's wrappers; members of
        /// base types are reached through the base type's own metatable.</summary>
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, lua_CSFunction csIndexer,
            lua_CSFunction csNewIndexer, Type base_type, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer)
            => translator.FinishObjectMeta(L, type);

        public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count,
            int static_getter_count, int static_setter_count)
        {
            lua_createtable(L, 0, class_field_count);
            lua_createtable(L, 0, 3);
            if (creator != null)
            {
                lua_pushstring(L, "__call");
                ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, creator);
                lua_rawset(L, -3);
            }
            lua_createtable(L, 0, static_getter_count);
            lua_createtable(L, 0, static_setter_count);
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator) => translator.FinishClass(L, type);

        public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func)
        {
            idx = lua_absindex(L, idx);
            lua_pushstring(L, name);
            ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, func);
            lua_rawset(L, idx);
        }

        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            idx = lua_absindex(L, idx);
            lua_pushstring(L, name);
            translator.PushAny(L, obj);
            lua_rawset(L, idx);
        }

        /// <summary>Puts every value of the enum into the class table (-4) by name.</summary>
        public static void RegisterEnumType(IntPtr L, Type type)
        {
            var translator = ObjectTranslatorPool.Instance.Find(L);
            foreach (string name in Enum.GetNames(type))
                RegisterObject(L, translator, CLS_IDX, name, Enum.Parse(type, name));
        }
    }
}
