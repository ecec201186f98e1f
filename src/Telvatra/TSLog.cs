/*
 * Gives the Telvatra code a log channel of its own, passing messages and arguments unchanged to
 * its logger; only Log and Error are offered.
 */
using GameMain.ECS;

namespace Telvatra
{
    /// <summary>
    /// Lazily created single instance writing through one UnityLogger tagged "Telvatra".
    /// </summary>
    public class TSLog
    {
        private static TSLog _Inst;
        public static TSLog Inst
        {
            get
            {
                if (_Inst == null)
                    _Inst = new TSLog();

                return _Inst;
            }
        }

        private ILogger _Logger;
        /// <summary>
        /// Public, so other instances may be made, each with its own logger.
        /// </summary>
        public TSLog()
        {
            _Logger = new UnityLogger("Telvatra");
        }

        public void Log(string sLog, params object[] arguments)
        {
            _Logger.Log(sLog, arguments);
        }

        public void Error(string sError, params object[] arguments)
        {
            _Logger.Error(sError, arguments);
        }
    }
}
