/*
 * Contract for a key-value store that holds a single object or an object array per key.
 */
namespace Scripts
{
    public interface IBlackBoard
    {
        void AddData(string key, object val);
        object GetData(string key);
        void AddDatas(string key, object[] val);
        object[] GetDatas(string key);

    }
}
