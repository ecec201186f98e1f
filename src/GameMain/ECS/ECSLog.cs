/*
 * Gives the ECS code, and Lua scripts through XLua, one shared log at four levels; each call hands
 * its message and arguments on unchanged, so formatting and output are the logger's alone.
 */
using XLua;

namespace GameMain.ECS
{
    /// <summary>
    /// Lazily created single instance, the framework's log. Every method writes through one
    /// UnityLogger tagged "ECS".
    /// </summary>
    [LuaCallCSharp]
    public class ECSLog : ILogger
    {
        private static ECSLog _Inst;
        public static ECSLog Inst
        {
            get
            {
                if (_Inst == null)
                    _Inst = new ECSLog();

                return _Inst;
            }
        }

        private ILogger _Logger;
        /// <summary>
        /// Public, so other instances can be made; each wraps its own UnityLogger, and Inst returns
        /// only the one it created itself.
        /// </summary>
        public ECSLog()
        {
            _Logger = new UnityLogger("ECS");
        }

        public void Log(string sLog, params object[] arguments)
        {
            _Logger.Log(sLog, arguments);
        }
        public void Warn(string sWarn, params object[] arguments)
        {
            _Logger.Warn(sWarn, arguments);
        }
        public void Error(string sError, params object[] arguments)
        {
            _Logger.Error(sError, arguments);
        }
        public void Exception(string sException, params object[] arguments)
        {
            _Logger.Exception(sException, arguments);
        }
    }
}
