namespace Telvatra
{
    /// <summary>
    /// A key/value world state: preconditions, effects, settings, goals and memory all use it.
    /// </summary>
    public interface IPrecondition
    {
        int Count { get; }
        void Set(string key, object value);
        /// <summary>
        /// Throws when the key is absent; check IsHasKey first.
        /// </summary>
        T Get<T>(string key);
        bool IsHasKey(string key);
        void Clear();
    }
}
