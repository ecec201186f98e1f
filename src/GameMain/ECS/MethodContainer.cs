/*
 * Maps method ids to IMethod objects, so that handlers can be declared, attached, removed and
 * invoked by name. Calls to a missing id return null or default(T) rather than throwing.
 */
using System.Collections.Generic;

namespace GameMain.ECS
{
    public class MethodContainer : IMethodContainer
    {
        string _ModuleName = string.Empty;
        public string Module
        {
            get
            {
                return _ModuleName;
            }
        }

        Dictionary<string, IMethod> _DictMethod = new Dictionary<string, IMethod>();
        public Dictionary<string, IMethod> Dict
        {
            get
            {
                return _DictMethod;
            }
        }

        public MethodContainer(string moduleName)
        {
            _ModuleName = moduleName;
        }

        /// <summary>
        /// Adds only the ids that this container lacks; entries that already exist keep their own
        /// method. The IMethod objects are shared with the other container, not copied. Null is
        /// returned when the other container's Dict is null.
        /// </summary>
        public IMethodContainer Combine(IMethodContainer container)
        {
            if (container.Dict == null) return null;

            foreach (var item in container.Dict)
            {
                if (!_DictMethod.ContainsKey(item.Key))
                {
                    _DictMethod.Add(item.Key, item.Value);
                }
            }
            return this;
        }

        /// <summary>
        /// For an id that already exists, this only logs and returns the existing method; the new
        /// handler m is not added.
        /// </summary>
        public IMethod DeclareMethod(string mId, MethodHandler m)
        {
            IMethod method;

            if (_DictMethod.TryGetValue(mId, out method))
            {
                ECSLog.Inst.Log("method is already exist, mId={0}", mId);
            }
            else
            {
                method = new Method(this, mId, m);
                _DictMethod.Add(mId, method);
            }

            return method;
        }

        /// <summary>
        /// The handler argument is ignored; every handler of the id is cleared and the id is
        /// removed.
        /// </summary>
        public void UndeclareMethod(string mId, MethodHandler m)
        {
            IMethod method = GetMethod(mId);
            if (method != null)
            {
                method.ClearAllHanlder();
                _DictMethod.Remove(mId);
            }
        }

        /// <summary>
        /// Removing m before adding it keeps m attached only once, even when AttachMethod is called
        /// again with the same handler.
        /// </summary>
        public IMethod AttachMethod(string mId, MethodHandler m)
        {
            IMethod method = GetMethod(mId);
            if (method != null)
            {
                method.Handler -= m;
                method.Handler += m;
            }
            else
            {
                method = new Method(this, mId, m);
                _DictMethod.Add(mId, method);
            }

            return method;
        }

        public IMethod GetMethod(string mId)
        {
            IMethod method;

            if (_DictMethod.TryGetValue(mId, out method))
            {
                return method;
            }

            return null;
        }

        /// <summary>
        /// A missing id yields default(T). With several handlers, the delegate returns the last
        /// handler's result. A null result cast to a value type T throws.
        /// </summary>
        public T CallT<T>(string mId, params object[] arguments)
        {
            var method = GetMethod(mId);

            if (method != null)
            {
                return (T)method.Handler(arguments);
            }

            return default(T);
        }

        public object Call(string mId, params object[] arguments)
        {
            var method = GetMethod(mId);

            if (method != null)
            {
                return method.Handler(arguments);
            }

            return null;
        }
    }
}
