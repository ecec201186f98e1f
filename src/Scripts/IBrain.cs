/*
 * Contract for a brain that is initialized, ticked with an IGoap, released, and asked for its next
 * goal as an AIStringBoolDictionary.
 */
using XLua;
namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public interface IBrain
    {
        void                Init();
        void                Tick(IGoap goap);
        void                Release();
        AIStringBoolDictionary NextGoal();
    }
}
