/*
 * Holds named values of any type; Set adds a key or overwrites its value, so each key holds at
 * most one value.
 */
using System.Collections.Generic;

namespace Telvatra
{
    public class Precondition : IPrecondition
    {
        private readonly Dictionary<string, object> _Values = new Dictionary<string, object>();

        public int Count
        {
            get { return _Values.Count; }
        }

        public void Set(string key, object value)
        {
            _Values[key] = value;
        }

        public T Get<T>(string key)
        {
            // A missing key throws KeyNotFoundException, and a boxed int read as float throws
            // InvalidCastException.
            return (T)_Values[key];
        }

        public bool IsHasKey(string key)
        {
            return _Values.ContainsKey(key);
        }

        public void Clear()
        {
            _Values.Clear();
        }
    }
}
