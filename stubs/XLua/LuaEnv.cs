// Stand-in for xLua's LuaEnv: one Lua 5.4 state (KeraLua) with the CS table for reaching C#
// types, typeof, custom loaders serving require ahead of Lua's own searchers, DoString, Global,
// NewTable, FullGc and Dispose. A Lua error reaches C# as a LuaException with the Lua message.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using KeraLua;
using KLua = KeraLua.Lua;

namespace XLua
{
    public delegate byte[] CustomLoader(ref string filepath);

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public class LuaEnv : IDisposable
    {
        // C# functions arrive raw; each is wrapped in a trampoline that raises the error a C#
        // function recorded (returned as marker, message) from Lua, where longjmp is safe.
        const string Bootstrap = @"
local M, importtype, loader, rindex, rnewindex, rcall, rtostring, gc, rsindex, rsnewindex, rnew = ...
local error, select, setmetatable, getmetatable, rawget, rawset, pairs, type, find, sub =
    error, select, setmetatable, getmetatable, rawget, rawset, pairs, type, string.find, string.sub
local function chk(...)
    if (...) == M then error(select(2, ...), 2) end
    return ...
end
local function wrap(f) return function(...) return chk(f(...)) end end
importtype, loader, rindex, rnewindex, rcall, rtostring, rsindex, rsnewindex, rnew = wrap(importtype), wrap(loader),
    wrap(rindex), wrap(rnewindex), wrap(rcall), wrap(rtostring), wrap(rsindex), wrap(rsnewindex), wrap(rnew)

-- metatable for C# objects from the wraps {methods, getters, setters} that apply, first wins
local function mkmeta(...)
    local methods, getters, setters = {}, {}, {}
    for i = select('#', ...), 1, -1 do
        local w = select(i, ...)
        for k, v in pairs(w[1]) do methods[k] = v end
        for k, v in pairs(w[2]) do getters[k] = v end
        for k, v in pairs(w[3]) do setters[k] = v end
    end
    return {
        __index = function(o, k)
            local f = methods[k]
            if f ~= nil then return f end
            f = getters[k]
            if f ~= nil then return f(o) end
            return rindex(o, k, methods)
        end,
        __newindex = function(o, k, v)
            local f = setters[k]
            if f ~= nil then return f(o, v) end
            return rnewindex(o, k, v)
        end,
        __call = rcall, __tostring = rtostring, __gc = gc,
    }
end

-- class table from a wrap {functions, static getters, static setters, constructor} or nil
local function mkclass(ty, w)
    local cls, sg, ss, ctor = {}, {}, {}, nil
    if w then cls, sg, ss, ctor = w[1], w[2], w[3], w[4] end
    return setmetatable(cls, {
        __type = ty,
        __index = function(t, k)
            local g = sg[k]
            if g ~= nil then return g() end
            return rsindex(ty, k, t)
        end,
        __newindex = function(t, k, v)
            local s = ss[k]
            if s ~= nil then return s(v) end
            return rsnewindex(ty, k, v)
        end,
        __call = ctor or function(_, ...) return rnew(ty, ...) end,
    })
end

local function getpath(t, path)
    local s = 1
    while true do
        if type(t) ~= 'table' and type(t) ~= 'userdata' then return nil end
        local e = find(path, '.', s, true)
        t = t[sub(path, s, e and e - 1)]
        if not e then return t end
        s = e + 1
    end
end

local function ns(path)
    return setmetatable({}, { __index = function(t, k)
        if type(k) ~= 'string' then return nil end
        local full = path and (path .. '.' .. k) or k
        local v = importtype(full)
        if v == nil then v = ns(full) end
        rawset(t, k, v)
        return v
    end })
end
CS = ns(nil)
function typeof(c)
    local mt = getmetatable(c)
    return type(mt) == 'table' and rawget(mt, '__type') or nil
end
table.insert(package.searchers, 1, loader)

return { wrap = wrap, mkmeta = mkmeta, mkclass = mkclass, getpath = getpath,
    set = function(t, k, v) t[k] = v end }
";
        static readonly Dictionary<string, Type> _Types = new Dictionary<string, Type>();
        static bool _ReferencesLoaded;

        internal readonly KLua L;
        internal readonly ObjectTranslator translator;
        internal bool Disposed;
        internal readonly int GetPathRef, SetRef;
        readonly List<CustomLoader> _Loaders = new List<CustomLoader>();

        public LuaTable Global { get; private set; }

        public LuaEnv()
        {
            L = new KLua(true);
            L.Encoding = Encoding.UTF8;
            IntPtr h = L.Handle;
            translator = new ObjectTranslator(this);
            ObjectTranslatorPool.Instance.Add(h, translator);

            L.NewTable();
            translator.MarkerRef = L.Ref(LuaRegistry.Index);
            // id -> userdata, weak so that objects Lua no longer holds are collected
            L.NewTable();
            L.NewTable();
            L.PushString("v");
            L.SetField(-2, "__mode");
            L.SetMetaTable(-2);
            translator.CacheRef = L.Ref(LuaRegistry.Index);

            if (L.LoadString(Bootstrap, "=xlua") != LuaStatus.OK) throw PopError(0);
            L.RawGetInteger(LuaRegistry.Index, translator.MarkerRef);
            translator.PushCSFunction(h, translator.ImportType, true);
            translator.PushCSFunction(h, Load, true);
            translator.PushCSFunction(h, translator.IndexObject, true);
            translator.PushCSFunction(h, translator.NewIndexObject, true);
            translator.PushCSFunction(h, translator.CallDelegate, true);
            translator.PushCSFunction(h, translator.ToStringOf, true);
            translator.PushCSFunction(h, translator.Collect, true);
            translator.PushCSFunction(h, translator.IndexClass, true);
            translator.PushCSFunction(h, translator.NewIndexClass, true);
            translator.PushCSFunction(h, translator.Construct, true);
            if (L.PCall(11, 1, 0) != LuaStatus.OK) throw PopError(0);
            translator.WrapRef = FieldRef("wrap");
            translator.MakeMetaRef = FieldRef("mkmeta");
            translator.MakeClassRef = FieldRef("mkclass");
            GetPathRef = FieldRef("getpath");
            SetRef = FieldRef("set");
            L.Pop(1);

            L.PushGlobalTable();
            Global = new LuaTable(this, L.Ref(LuaRegistry.Index));
        }

        int FieldRef(string name)
        {
            L.GetField(-1, name);
            return L.Ref(LuaRegistry.Index);
        }

        /// <summary>
        /// env is ignored, so the chunk always runs with the global table as its environment,
        /// whereas xLua runs it with env as its _ENV when one is given.
        /// </summary>
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            CheckAlive();
            int top = L.GetTop();
            if (L.LoadString(chunk, chunkName) != LuaStatus.OK) throw PopError(top);
            return PCall(top, 0, null);
        }

        public LuaTable NewTable()
        {
            CheckAlive();
            L.NewTable();
            return new LuaTable(this, L.Ref(LuaRegistry.Index));
        }

        /// <summary>Loaders are asked in the order added, before Lua's own searchers.</summary>
        public void AddLoader(CustomLoader loader)
        {
            _Loaders.Add(loader);
        }

        public void FullGc()
        {
            L.GarbageCollector(LuaGC.Collect, 0);
        }

        /// <summary>
        /// Closes the state without checking whether C# delegates still wrap Lua functions; xLua's
        /// Dispose throws in that case.
        /// </summary>
        public void Dispose()
        {
            if (Disposed) return;
            Disposed = true;
            IntPtr h = L.Handle;
            L.Close();
            ObjectTranslatorPool.Instance.Remove(h);
        }

        // package.searchers entry: (name) -> chunk, file name | message
        int Load(IntPtr ptr)
        {
            KLua lua = KLua.FromIntPtr(ptr);
            string name = lua.ToString(1, false);
            foreach (CustomLoader loader in _Loaders)
            {
                string path = name;
                byte[] bytes = loader(ref path);
                if (bytes == null) continue;
                if (lua.LoadBuffer(bytes, "@" + path) != LuaStatus.OK)
                {
                    ObjectTranslator.PendingError = lua.ToString(-1, false);
                    return 0;
                }
                lua.PushString(path);
                return 2;
            }
            lua.PushString("\n\tno custom loader gives '" + name + "'");
            return 1;
        }

        // Calls the function at top + 1 with nargs arguments above it; results come back as
        // resultType (all of them as objects when resultType is null).
        internal object[] PCall(int top, int nargs, Type resultType)
        {
            // No message handler is given, so a LuaException carries only the error text; xLua
            // calls through a traceback handler, so its messages also hold a stack traceback.
            if (L.PCall(nargs, -1, 0) != LuaStatus.OK) throw PopError(top);
            IntPtr h = L.Handle;
            int n = L.GetTop() - top;
            object[] results = new object[resultType == null ? n : 1];
            if (resultType == null)
                for (int i = 0; i < n; i++) results[i] = translator.GetObject(h, top + 1 + i, typeof(object));
            else
                results[0] = translator.GetArg(h, top + 1, resultType);
            L.SetTop(top);
            return results;
        }

        internal object[] Call(int fnRef, object[] args, Type resultType)
        {
            CheckAlive();
            int top = L.GetTop();
            L.RawGetInteger(LuaRegistry.Index, fnRef);
            args = args ?? new object[] { null };
            foreach (object a in args) translator.PushAny(L.Handle, a);
            return PCall(top, args.Length, resultType);
        }

        // A closed state has no stack left to call into.
        void CheckAlive()
        {
            if (Disposed) throw new ObjectDisposedException("LuaEnv");
        }

        LuaException PopError(int top)
        {
            string message = L.ToString(-1, false) ?? ("error object is a " + L.TypeName(-1) + " value");
            L.SetTop(top);
            return new LuaException(message);
        }

        internal static Type FindType(string name)
        {
            Type type;
            if (name == null) return null;
            if (_Types.TryGetValue(name, out type)) return type;
            if (!_ReferencesLoaded)
            {
                _ReferencesLoaded = true;
                LoadReferences();
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(name, false);
                if (type != null)
                {
                    _Types[name] = type;
                    return type;
                }
            }
            return null;
        }

        // The project's assemblies may not be loaded yet when a script first names one of its types.
        static void LoadReferences()
        {
            string[] skip = { "System", "Microsoft", "mscorlib", "netstandard", "xunit", "KeraLua" };
            Queue<Assembly> queue = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            HashSet<string> seen = new HashSet<string>(queue.Select(a => a.GetName().Name));
            while (queue.Count > 0)
            {
                foreach (AssemblyName reference in queue.Dequeue().GetReferencedAssemblies())
                {
                    if (skip.Any(s => reference.Name.StartsWith(s)) || !seen.Add(reference.Name)) continue;
                    try
                    {
                        queue.Enqueue(Assembly.Load(reference));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}
