/*
 * Contract for a sensor with separate setup and update calls.
 */
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public interface IFPSSensor
    {
        void InitSensor();

        void UpdateSensor();
    }
}
