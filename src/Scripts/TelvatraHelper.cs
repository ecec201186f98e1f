/*
 * Class that Lua can call, with only an empty constructor.
 */
using XLua;
using Scripts;
namespace Scripts{
    [LuaCallCSharp]
    public class TelvatraHelper
    {
        public TelvatraHelper()
        {
        }

    }
}
