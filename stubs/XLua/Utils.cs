// Stand-in for xLua's Utils registration calls the generated wraps make in __Register. The
// Begin calls push the tables the wrap fills with RegisterFunc (at METHOD_IDX, GETTER_IDX,
// SETTER_IDX, or CLS_IDX for static functions); the End calls hand them to the translator,
// which puts them before reflection when a C# object of that type reaches Lua.
using System;
using KLua = KeraLua.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua
{
    public static class Utils
    {
        // Stack slots relative to the top while a wrap registers: methods, getters, setters
        // (object side) or class functions, static getters, static setters (class side).
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;
        public const int CLS_IDX = -3;

        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count,
            int getter_count, int setter_count, int type_id = -1)
        {
            KLua lua = KLua.FromIntPtr(L);
            lua.CreateTable(0, method_count);
            lua.CreateTable(0, getter_count);
            lua.CreateTable(0, setter_count);
        }

        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, LuaCSFunction csIndexer,
            LuaCSFunction csNewIndexer, Type base_type, LuaCSFunction arrayIndexer, LuaCSFunction arrayNewIndexer)
        {
            translator.ObjectWraps[type] = Pack(L, 3);
        }

        public static void BeginClassRegister(Type type, IntPtr L, LuaCSFunction creator, int class_field_count,
            int static_getter_count, int static_setter_count)
        {
            KLua lua = KLua.FromIntPtr(L);
            ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, creator);
            lua.CreateTable(0, class_field_count);
            lua.CreateTable(0, static_getter_count);
            lua.CreateTable(0, static_setter_count);
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            // {class functions, static getters, static setters, constructor}
            KLua lua = KLua.FromIntPtr(L);
            lua.Rotate(-4, -1);
            translator.ClassWraps[type] = Pack(L, 4);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, LuaCSFunction func)
        {
            KLua lua = KLua.FromIntPtr(L);
            int table = lua.AbsIndex(idx);
            lua.PushString(name);
            ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, func);
            lua.RawSet(table);
        }

        // Pops the top n values into a new sequence table and returns its registry reference.
        static int Pack(IntPtr L, int n)
        {
            KLua lua = KLua.FromIntPtr(L);
            lua.CreateTable(n, 0);
            lua.Insert(-n - 1);
            for (int i = n; i >= 1; i--)
            {
                lua.RawSetInteger(-i - 1, i);
            }
            return lua.Ref(KeraLua.LuaRegistry.Index);
        }
    }
}
