using System;
using System.Collections.Generic;

namespace Scripts
{
    /// <summary>
    /// Dictionary base of the AI data stores (AIStringBoolDictionary, AIStringObjectDictionary);
    /// they are used as plain dictionaries and set as data on their objects.
    /// </summary>
    [Serializable]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
