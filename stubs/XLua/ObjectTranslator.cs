// Stand-in for xLua's ObjectTranslator and ObjectTranslatorPool: moves values between C# and
// Lua for one LuaEnv. C# objects reach Lua as userdata holding an id; their metatable takes
// members first from the registered wraps of the object's type, its base types and its
// interfaces, then by reflection. Every C# function Lua can call is a closure over Dispatch,
// called through a Lua trampoline that raises a recorded error once C# has returned.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using KeraLua;
using KLua = KeraLua.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua
{
    public class ObjectTranslatorPool
    {
        public static readonly ObjectTranslatorPool Instance = new ObjectTranslatorPool();

        readonly Dictionary<IntPtr, ObjectTranslator> _Translators = new Dictionary<IntPtr, ObjectTranslator>();

        public ObjectTranslator Find(IntPtr L)
        {
            ObjectTranslator translator;
            if (_Translators.TryGetValue(L, out translator)) return translator;
            // A coroutine's state: look up its main thread.
            _Translators.TryGetValue(KLua.FromIntPtr(L).MainThread.Handle, out translator);
            return translator;
        }

        internal void Add(IntPtr L, ObjectTranslator translator) { _Translators[L] = translator; }

        internal void Remove(IntPtr L) { _Translators.Remove(L); }
    }

    public class ObjectTranslator
    {
        /// <summary>Message recorded by luaL_error (or a thrown exception) during the current C# call.</summary>
        internal static string PendingError;

        static readonly Dictionary<Type, Action<IntPtr>> _WrapRegisters = new Dictionary<Type, Action<IntPtr>>();
        static readonly HashSet<Module> _InitedModules = new HashSet<Module>();
        static readonly KeraLua.LuaFunction _Dispatch = Dispatch;

        internal readonly LuaEnv Env;
        internal readonly Dictionary<Type, int> ObjectWraps = new Dictionary<Type, int>();
        internal readonly Dictionary<Type, int> ClassWraps = new Dictionary<Type, int>();
        internal int MarkerRef, CacheRef, WrapRef, MakeMetaRef, MakeClassRef;

        readonly List<LuaCSFunction> _Functions = new List<LuaCSFunction>();
        readonly Dictionary<int, object> _Objects = new Dictionary<int, object>();
        readonly Dictionary<object, int> _ObjectIds = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<Type, int> _Metas = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> _Classes = new Dictionary<Type, int>();
        readonly Dictionary<(IntPtr, Type), Delegate> _Delegates = new Dictionary<(IntPtr, Type), Delegate>();
        int _NextId = 1;

        internal ObjectTranslator(LuaEnv env)
        {
            Env = env;
        }

        /// <summary>Hands a generated wrap's __Register to every LuaEnv, for objects of <paramref name="type"/>.</summary>
        public static void AddWrap(Type type, Action<IntPtr> register)
        {
            _WrapRegisters[type] = register;
        }

        // ---- C# functions called from Lua ----

        static int Dispatch(IntPtr L)
        {
            KLua lua = KLua.FromIntPtr(L);
            string outer = PendingError;
            PendingError = null;
            int results;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                results = translator._Functions[(int)lua.ToInteger(KLua.UpValueIndex(1))](L);
                if (PendingError != null)
                {
                    lua.SetTop(0);
                    lua.RawGetInteger(LuaRegistry.Index, translator.MarkerRef);
                    lua.PushString(PendingError);
                    results = 2;
                }
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                lua.SetTop(0);
                lua.RawGetInteger(LuaRegistry.Index, ObjectTranslatorPool.Instance.Find(L).MarkerRef);
                lua.PushString("c# exception:" + e);
                results = 2;
            }
            PendingError = outer;
            return results;
        }

        /// <summary>Pushes a Lua function that calls <paramref name="f"/>; trampolined unless <paramref name="raw"/>.</summary>
        internal void PushCSFunction(IntPtr L, LuaCSFunction f, bool raw = false)
        {
            KLua lua = KLua.FromIntPtr(L);
            if (!raw) lua.RawGetInteger(LuaRegistry.Index, WrapRef);
            lua.PushInteger(_Functions.Count);
            _Functions.Add(f);
            lua.PushCClosure(_Dispatch, 1);
            if (!raw) lua.PCall(1, 1, 0);
        }

        // ---- C# to Lua ----

        public void Push(IntPtr L, object o)
        {
            PushAny(L, o);
        }

        /// <summary>
        /// This stub boxes the struct and pushes it as an ordinary C# object userdata, unlike
        /// xLua's generated PushUnityEngineVector3, which packs the struct's fields into the
        /// userdata by value.
        /// </summary>
        public void PushUnityEngineVector3(IntPtr L, UnityEngine.Vector3 v)
        {
            PushAny(L, v);
        }

        public void PushAny(IntPtr L, object o)
        {
            KLua lua = KLua.FromIntPtr(L);
            switch (o)
            {
                case null: lua.PushNil(); return;
                case bool b: lua.PushBoolean(b); return;
                case string s: lua.PushString(s); return;
                case byte[] bytes: lua.PushBuffer(bytes); return;
                // This stub converts decimal to a Lua number and so keeps only double precision,
                // unlike xLua, which packs a decimal into userdata with its full value.
                case double or float or decimal: lua.PushNumber(Convert.ToDouble(o)); return;
                case Enum: lua.PushInteger(Convert.ToInt64(o)); return;
                case IConvertible when o.GetType().IsPrimitive && !(o is char): lua.PushInteger(Convert.ToInt64(o)); return;
                case LuaBase lb: lb.PushSelf(lua); return;
            }
            int id;
            if (_ObjectIds.TryGetValue(o, out id))
            {
                lua.RawGetInteger(LuaRegistry.Index, CacheRef);
                if (lua.RawGetInteger(-1, id) == LuaType.UserData)
                {
                    lua.Remove(-2);
                    return;
                }
                lua.Pop(2);
            }
            id = _NextId++;
            Marshal.WriteInt32(lua.NewUserData(4), id);
            lua.RawGetInteger(LuaRegistry.Index, MetaOf(L, o.GetType()));
            lua.SetMetaTable(-2);
            _Objects[id] = o;
            if (!o.GetType().IsValueType)
            {
                _ObjectIds[o] = id;
                lua.RawGetInteger(LuaRegistry.Index, CacheRef);
                lua.PushCopy(-2);
                lua.RawSetInteger(-2, id);
                lua.Pop(1);
            }
        }

        // The metatable for objects of a runtime type: wraps of the type and its bases first,
        // then of its interfaces, then reflection.
        int MetaOf(IntPtr L, Type type)
        {
            int meta;
            if (_Metas.TryGetValue(type, out meta)) return meta;
            KLua lua = KLua.FromIntPtr(L);
            lua.RawGetInteger(LuaRegistry.Index, MakeMetaRef);
            int count = 0;
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (EnsureWrap(L, t)) { lua.RawGetInteger(LuaRegistry.Index, ObjectWraps[t]); count++; }
            }
            foreach (Type t in type.GetInterfaces())
            {
                if (EnsureWrap(L, t)) { lua.RawGetInteger(LuaRegistry.Index, ObjectWraps[t]); count++; }
            }
            lua.PCall(count, 1, 0);
            meta = lua.Ref(LuaRegistry.Index);
            _Metas[type] = meta;
            return meta;
        }

        bool EnsureWrap(IntPtr L, Type type)
        {
            if (ObjectWraps.ContainsKey(type)) return true;
            if (_InitedModules.Add(type.Module)) RuntimeHelpers.RunModuleConstructor(type.Module.ModuleHandle);
            Action<IntPtr> register;
            if (!_WrapRegisters.TryGetValue(type, out register)) return false;
            register(L);
            return true;
        }

        // Pushes the class table that CS.<namespace>.<Type> gives.
        internal void PushClass(IntPtr L, Type type)
        {
            KLua lua = KLua.FromIntPtr(L);
            int cls;
            if (!_Classes.TryGetValue(type, out cls))
            {
                EnsureWrap(L, type);
                lua.RawGetInteger(LuaRegistry.Index, MakeClassRef);
                PushAny(L, type);
                int wrap;
                if (ClassWraps.TryGetValue(type, out wrap)) lua.RawGetInteger(LuaRegistry.Index, wrap); else lua.PushNil();
                lua.PCall(2, 1, 0);
                cls = lua.Ref(LuaRegistry.Index);
                _Classes[type] = cls;
            }
            lua.RawGetInteger(LuaRegistry.Index, cls);
        }

        internal void Release(int id)
        {
            object o;
            if (!_Objects.TryGetValue(id, out o)) return;
            _Objects.Remove(id);
            int current;
            if (!o.GetType().IsValueType && _ObjectIds.TryGetValue(o, out current) && current == id) _ObjectIds.Remove(o);
        }

        // ---- Lua to C# ----

        public object FastGetCSObj(IntPtr L, int index)
        {
            KLua lua = KLua.FromIntPtr(L);
            if (lua.Type(index) != LuaType.UserData) return null;
            object o;
            _Objects.TryGetValue(Marshal.ReadInt32(lua.ToUserData(index)), out o);
            return o;
        }

        public void Get<T>(IntPtr L, int index, out T v)
        {
            object o = GetObject(L, index, typeof(T));
            v = o == null ? default(T) : (T)o;
        }

        public T[] GetParams<T>(IntPtr L, int index)
        {
            int top = KLua.FromIntPtr(L).GetTop();
            T[] result = new T[Math.Max(0, top - index + 1)];
            for (int i = index; i <= top; i++)
            {
                Get(L, i, out result[i - index]);
            }
            return result;
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            return GetObject(L, index, typeof(T)) as T;
        }

        public bool Assignable<T>(IntPtr L, int index)
        {
            return Assignable(L, index, typeof(T));
        }

        internal bool Assignable(IntPtr L, int index, Type type)
        {
            KLua lua = KLua.FromIntPtr(L);
            if (type == typeof(object)) return true;
            if (type.IsByRef) type = type.GetElementType();
            switch (lua.Type(index))
            {
                case LuaType.None:
                case LuaType.Nil: return !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
                case LuaType.Boolean: return type == typeof(bool);
                case LuaType.Number: return (type.IsPrimitive && type != typeof(bool)) || type.IsEnum || type == typeof(decimal);
                case LuaType.String: return type == typeof(string) || type == typeof(byte[]) || type.IsEnum;
                case LuaType.Function: return type == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(type);
                case LuaType.Table: return type == typeof(LuaTable) || type.IsArray || (type.IsValueType && !type.IsPrimitive && !type.IsEnum)
                    || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>));
                case LuaType.UserData: return type.IsInstanceOfType(FastGetCSObj(L, index));
                default: return false;
            }
        }

        /// <summary>Reads a Lua value as <paramref name="type"/>; a C# object is returned as it is.</summary>
        public object GetObject(IntPtr L, int index, Type type)
        {
            KLua lua = KLua.FromIntPtr(L);
            if (type.IsByRef) type = type.GetElementType();
            Type underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null) type = underlying;
            switch (lua.Type(index))
            {
                case LuaType.Boolean:
                    return lua.ToBoolean(index);
                case LuaType.Number:
                    if (type == typeof(object))
                    {
                        if (!lua.IsInteger(index)) return lua.ToNumber(index);
                        long l = lua.ToInteger(index);
                        return l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l;
                    }
                    if (type.IsEnum) return Enum.ToObject(type, (long)lua.ToNumber(index));
                    if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
                        return Convert.ChangeType(lua.ToNumber(index), type);
                    long n = lua.IsInteger(index) ? lua.ToInteger(index) : (long)lua.ToNumber(index);
                    return type.IsPrimitive ? Convert.ChangeType(n, type) : n;
                case LuaType.String:
                    if (type == typeof(byte[])) return lua.ToBuffer(index);
                    if (type.IsEnum) return Enum.Parse(type, lua.ToString(index, false));
                    return lua.ToString(index, false);
                case LuaType.Function:
                    if (typeof(Delegate).IsAssignableFrom(type)) return DelegateFor(L, index, type);
                    return new LuaFunction(Env, Ref(lua, index));
                case LuaType.Table:
                    if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
                        return TableToList(L, index, type);
                    if (type.IsValueType && !type.IsPrimitive) return TableToStruct(L, index, type);
                    return new LuaTable(Env, Ref(lua, index));
                case LuaType.UserData:
                    return FastGetCSObj(L, index);
                case LuaType.LightUserData:
                    return lua.ToUserData(index);
                default:
                    return null;
            }
        }

        // Converts for a C# parameter: nil becomes the type's default.
        internal object GetArg(IntPtr L, int index, Type type)
        {
            object o = GetObject(L, index, type);
            if (type.IsByRef) type = type.GetElementType();
            return o == null && type.IsValueType ? Activator.CreateInstance(type) : o;
        }

        static int Ref(KLua lua, int index)
        {
            lua.PushCopy(index);
            return lua.Ref(LuaRegistry.Index);
        }

        object TableToList(IntPtr L, int index, Type type)
        {
            KLua lua = KLua.FromIntPtr(L);
            index = lua.AbsIndex(index);
            Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            int n = (int)lua.RawLen(index);
            IList list = type.IsArray ? (IList)Array.CreateInstance(element, n) : (IList)Activator.CreateInstance(type);
            for (int i = 1; i <= n; i++)
            {
                lua.RawGetInteger(index, i);
                object item = GetArg(L, -1, element);
                if (type.IsArray) list[i - 1] = item; else list.Add(item);
                lua.Pop(1);
            }
            return list;
        }

        // A struct such as Vector3 from a table of its field values ({x = 1, y = 2, z = 3}).
        object TableToStruct(IntPtr L, int index, Type type)
        {
            KLua lua = KLua.FromIntPtr(L);
            index = lua.AbsIndex(index);
            object o = Activator.CreateInstance(type);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                lua.PushString(field.Name);
                if (lua.RawGet(index) != LuaType.Nil) field.SetValue(o, GetArg(L, -1, field.FieldType));
                lua.Pop(1);
            }
            return o;
        }

        // The same Lua function gives the same delegate, so '-' removes what '+' added.
        Delegate DelegateFor(IntPtr L, int index, Type type)
        {
            KLua lua = KLua.FromIntPtr(L);
            var key = (lua.ToPointer(index), type);
            Delegate d;
            if (_Delegates.TryGetValue(key, out d)) return d;
            LuaFunction fn = new LuaFunction(Env, Ref(lua, index));
            MethodInfo invoke = type.GetMethod("Invoke");
            ParameterInfo[] ps = invoke.GetParameters();
            ParameterExpression[] args = ps.Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            bool spread = ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false);
            Expression call = Expression.Call(Expression.Constant(fn), typeof(LuaFunction).GetMethod("CallFor", BindingFlags.NonPublic | BindingFlags.Instance),
                Expression.NewArrayInit(typeof(object), args.Select(a => Expression.Convert(a, typeof(object)))),
                Expression.Constant(spread), Expression.Constant(invoke.ReturnType, typeof(Type)));
            Expression body = invoke.ReturnType == typeof(void) ? call : Expression.Convert(call, invoke.ReturnType);
            d = Expression.Lambda(type, body, args).Compile();
            _Delegates[key] = d;
            return d;
        }

        // ---- Reflection access, for members no wrap gives ----

        internal const BindingFlags InstanceFlags = BindingFlags.Public | BindingFlags.Instance;
        internal const BindingFlags StaticFlags = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;

        // obj[key]: (obj, key, methods cache)
        internal int IndexObject(IntPtr L)
        {
            KLua lua = KLua.FromIntPtr(L);
            object o = Target(L, 1);
            if (lua.Type(2) == LuaType.Number && o is IList list)
            {
                PushAny(L, list[(int)lua.ToInteger(2)]);
                return 1;
            }
            return IndexMember(L, o.GetType(), o, lua.ToString(2, false), InstanceFlags);
        }

        // cls[key]: (type, key, class table)
        internal int IndexClass(IntPtr L)
        {
            Type type = (Type)FastGetCSObj(L, 1);
            string name = KLua.FromIntPtr(L).ToString(2, false);
            Type nested = name == null ? null : type.GetNestedType(name);
            if (nested != null)
            {
                PushClass(L, nested);
                return 1;
            }
            return IndexMember(L, type, null, name, StaticFlags);
        }

        int IndexMember(IntPtr L, Type type, object target, string name, BindingFlags flags)
        {
            KLua lua = KLua.FromIntPtr(L);
            MemberInfo member = name == null ? null : type.GetMember(name, flags).FirstOrDefault();
            switch (member)
            {
                case PropertyInfo p: PushAny(L, p.GetValue(target)); return 1;
                case FieldInfo f: PushAny(L, f.GetValue(target)); return 1;
                case MethodInfo _:
                    MethodInfo[] methods = type.GetMethods(flags).Where(m => m.Name == name && !m.IsGenericMethodDefinition)
                        .OrderBy(m => m.GetParameters().Length).ToArray();
                    int first = target == null ? 1 : 2;
                    PushCSFunction(L, l => CallMethod(l, methods, first));
                    break;
                case EventInfo e:
                    int op = target == null ? 1 : 2;
                    PushCSFunction(L, l => ChangeEvent(l, e, op));
                    break;
                default:
                    lua.PushNil();
                    return 1;
            }
            // Methods and events are kept in the cache table at slot 3.
            lua.PushString(name);
            lua.PushCopy(-2);
            lua.RawSet(3);
            return 1;
        }

        // obj[key] = value: (obj, key, value)
        internal int NewIndexObject(IntPtr L)
        {
            KLua lua = KLua.FromIntPtr(L);
            object o = Target(L, 1);
            if (lua.Type(2) == LuaType.Number && o is IList list)
            {
                Type element = o.GetType().IsArray ? o.GetType().GetElementType() : typeof(object);
                list[(int)lua.ToInteger(2)] = GetArg(L, 3, element);
                return 0;
            }
            SetMember(L, o.GetType(), o, lua.ToString(2, false), InstanceFlags);
            return 0;
        }

        // cls[key] = value: (type, key, value)
        internal int NewIndexClass(IntPtr L)
        {
            Type type = (Type)FastGetCSObj(L, 1);
            SetMember(L, type, null, KLua.FromIntPtr(L).ToString(2, false), StaticFlags);
            return 0;
        }

        void SetMember(IntPtr L, Type type, object target, string name, BindingFlags flags)
        {
            MemberInfo member = name == null ? null : type.GetMember(name, flags).FirstOrDefault();
            if (member is PropertyInfo p) p.SetValue(target, GetArg(L, 3, p.PropertyType));
            else if (member is FieldInfo f) f.SetValue(target, GetArg(L, 3, f.FieldType));
            else throw new MissingMemberException(type.FullName, name);
        }

        // cls(...): (type, args...)
        internal int Construct(IntPtr L)
        {
            Type type = (Type)FastGetCSObj(L, 1);
            int top = KLua.FromIntPtr(L).GetTop();
            if (type.IsValueType && top == 1)
            {
                PushAny(L, Activator.CreateInstance(type));
                return 1;
            }
            ConstructorInfo[] ctors = type.GetConstructors().OrderBy(c => c.GetParameters().Length).ToArray();
            return CallMethod(L, ctors, 2);
        }

        // delegate(...): (delegate, args...)
        internal int CallDelegate(IntPtr L)
        {
            Delegate d = Target(L, 1) as Delegate;
            if (d == null) throw new InvalidOperationException("attempt to call a C# object that is not a delegate");
            return CallMethod(L, new MethodBase[] { d.GetType().GetMethod("Invoke") }, 2, d);
        }

        internal int ToStringOf(IntPtr L)
        {
            PushAny(L, Target(L, 1).ToString());
            return 1;
        }

        internal int Collect(IntPtr L)
        {
            Release(Marshal.ReadInt32(KLua.FromIntPtr(L).ToUserData(1)));
            return 0;
        }

        object Target(IntPtr L, int index)
        {
            object o = FastGetCSObj(L, index);
            if (o == null) throw new InvalidCastException("a C# object is expected at argument " + index);
            return o;
        }

        // Calls the first overload whose parameters the Lua arguments (from slot first) fit;
        // out and ref values are returned after the result.
        int CallMethod(IntPtr L, MethodBase[] overloads, int first, object target = null)
        {
            KLua lua = KLua.FromIntPtr(L);
            int count = lua.GetTop() - first + 1;
            foreach (MethodBase m in overloads)
            {
                ParameterInfo[] ps = m.GetParameters();
                object[] args = MatchArgs(L, ps, first, count);
                if (args == null) continue;
                if (target == null && !m.IsStatic && !m.IsConstructor) target = Target(L, 1);
                object ret = m is ConstructorInfo c ? c.Invoke(args) : m.Invoke(target, args);
                int results = 0;
                if (m.IsConstructor || ((MethodInfo)m).ReturnType != typeof(void))
                {
                    PushAny(L, ret);
                    results++;
                }
                for (int i = 0; i < ps.Length; i++)
                {
                    if (ps[i].ParameterType.IsByRef) { PushAny(L, args[i]); results++; }
                }
                return results;
            }
            throw new ArgumentException("invalid arguments to " + overloads.FirstOrDefault()?.DeclaringType + "." + overloads.FirstOrDefault()?.Name);
        }

        object[] MatchArgs(IntPtr L, ParameterInfo[] ps, int first, int count)
        {
            object[] args = new object[ps.Length];
            int slot = first, last = first + count - 1;
            for (int i = 0; i < ps.Length; i++)
            {
                ParameterInfo p = ps[i];
                if (p.IsOut) continue;
                if (i == ps.Length - 1 && p.IsDefined(typeof(ParamArrayAttribute), false) && !(slot == last && Assignable(L, slot, p.ParameterType)))
                {
                    Type element = p.ParameterType.GetElementType();
                    Array rest = Array.CreateInstance(element, Math.Max(0, last - slot + 1));
                    for (int j = 0; slot <= last; j++, slot++)
                    {
                        if (!Assignable(L, slot, element)) return null;
                        rest.SetValue(GetArg(L, slot, element), j);
                    }
                    args[i] = rest;
                    continue;
                }
                if (slot > last)
                {
                    if (!p.HasDefaultValue) return null;
                    args[i] = p.DefaultValue;
                    continue;
                }
                if (!Assignable(L, slot, p.ParameterType)) return null;
                args[i] = GetArg(L, slot++, p.ParameterType);
            }
            return slot > last ? args : null;
        }

        // xLua's event style: obj:Event('+', handler) or obj:Event('-', handler).
        int ChangeEvent(IntPtr L, EventInfo e, int op)
        {
            object target = op == 1 ? null : Target(L, 1);
            Delegate handler = GetObject(L, op + 1, e.EventHandlerType) as Delegate;
            string how = KLua.FromIntPtr(L).ToString(op, false);
            if (handler == null || (how != "+" && how != "-"))
                throw new ArgumentException("invalid arguments to " + e.DeclaringType + "." + e.Name);
            if (how == "+") e.AddEventHandler(target, handler); else e.RemoveEventHandler(target, handler);
            return 0;
        }

        internal int ImportType(IntPtr L)
        {
            Type type = LuaEnv.FindType(KLua.FromIntPtr(L).ToString(1, false));
            if (type == null) KLua.FromIntPtr(L).PushNil(); else PushClass(L, type);
            return 1;
        }
    }
}
