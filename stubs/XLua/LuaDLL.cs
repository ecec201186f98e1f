// Stand-in for xLua's LuaDLL: the Lua C API calls the generated wraps make, handed to KeraLua.
// luaL_error does not raise here: raising a Lua error from C# would longjmp through managed
// frames, so the message is recorded and the calling trampoline raises it from Lua once the C#
// function has returned.
using System;
using KLua = KeraLua.Lua;

namespace XLua
{
    public enum LuaTypes
    {
        LUA_TBOOLEAN = 1,
        LUA_TNUMBER = 3,
        LUA_TFUNCTION = 6
    }
}

namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        public static int lua_gettop(IntPtr L) { return KLua.FromIntPtr(L).GetTop(); }

        /// <summary>Records the error; the Lua side raises it after the C# function returns.</summary>
        public static int luaL_error(IntPtr L, string message)
        {
            ObjectTranslator.PendingError = message;
            return 0;
        }

        public static LuaTypes lua_type(IntPtr L, int index) { return (LuaTypes)(int)KLua.FromIntPtr(L).Type(index); }

        public static bool lua_isnil(IntPtr L, int index) { return KLua.FromIntPtr(L).IsNil(index); }

        public static string lua_tostring(IntPtr L, int index) { return KLua.FromIntPtr(L).ToString(index, false); }

        public static double lua_tonumber(IntPtr L, int index) { return KLua.FromIntPtr(L).ToNumber(index); }

        public static bool lua_toboolean(IntPtr L, int index) { return KLua.FromIntPtr(L).ToBoolean(index); }

        public static int xlua_tointeger(IntPtr L, int index)
        {
            KLua lua = KLua.FromIntPtr(L);
            return lua.IsInteger(index) ? (int)lua.ToInteger(index) : (int)lua.ToNumber(index);
        }

        public static void lua_pushboolean(IntPtr L, bool value) { KLua.FromIntPtr(L).PushBoolean(value); }

        public static void xlua_pushinteger(IntPtr L, int value) { KLua.FromIntPtr(L).PushInteger(value); }

        public static void lua_pushstring(IntPtr L, string value)
        {
            KLua lua = KLua.FromIntPtr(L);
            if (value == null) lua.PushNil(); else lua.PushString(value);
        }

        public static bool xlua_is_eq_str(IntPtr L, int index, string value)
        {
            KLua lua = KLua.FromIntPtr(L);
            return lua.Type(index) == KeraLua.LuaType.String && lua.ToString(index, false) == value;
        }
    }
}
