// Stand-in for xLua's LuaBase, LuaTable and LuaFunction: C# handles on Lua values, held by a
// registry reference until Dispose. Table reads and writes go through metatables (a script table
// whose __index is the global table sees the globals); GetInPath follows a dotted path.
using System;
using System.Collections.Generic;
using KeraLua;
using KLua = KeraLua.Lua;

namespace XLua
{
    public abstract class LuaBase : IDisposable
    {
        protected readonly LuaEnv luaEnv;
        protected int luaReference;
        bool _Disposed;

        protected LuaBase(LuaEnv env, int reference)
        {
            luaEnv = env;
            luaReference = reference;
        }

        internal void PushSelf(KLua lua)
        {
            lua.RawGetInteger(LuaRegistry.Index, luaReference);
        }

        public virtual void Dispose()
        {
            if (_Disposed) return;
            _Disposed = true;
            if (!luaEnv.Disposed) luaEnv.L.Unref(LuaRegistry.Index, luaReference);
        }
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(LuaEnv env, int reference) : base(env, reference) { }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            luaEnv.Call(luaEnv.SetRef, new object[] { this, key, value }, typeof(object));
        }

        public T GetInPath<T>(string path)
        {
            return (T)luaEnv.Call(luaEnv.GetPathRef, new object[] { this, path }, typeof(T))[0];
        }

        public void SetMetaTable(LuaTable metaTable)
        {
            KLua lua = luaEnv.L;
            PushSelf(lua);
            metaTable.PushSelf(lua);
            lua.SetMetaTable(-2);
            lua.Pop(1);
        }
    }

    public class LuaFunction : LuaBase
    {
        public LuaFunction(LuaEnv env, int reference) : base(env, reference) { }

        public object[] Call(params object[] args)
        {
            return luaEnv.Call(luaReference, args, null);
        }

        // Body of the delegates made from Lua functions; a params array is spread into arguments.
        internal object CallFor(object[] args, bool spread, Type returnType)
        {
            if (spread)
            {
                List<object> all = new List<object>(args);
                all.RemoveAt(all.Count - 1);
                if (args[args.Length - 1] is object[] rest) all.AddRange(rest);
                args = all.ToArray();
            }
            return luaEnv.Call(luaReference, args, returnType == typeof(void) ? typeof(object) : returnType)[0];
        }
    }
}
