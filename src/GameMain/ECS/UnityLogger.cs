namespace GameMain.ECS
{
    /// <summary>
    /// Writes through UnityEngine.Debug, each message prefixed with "[tag]". The arguments are
    /// applied with string.Format only when there are some, so a bare message may hold braces.
    /// </summary>
    public class UnityLogger : ILogger
    {
        private readonly string _Tag;

        public UnityLogger(string tag)
        {
            _Tag = tag;
        }

        private string _Format(string sMsg, object[] arguments)
        {
            string msg = (arguments != null && arguments.Length > 0) ? string.Format(sMsg, arguments) : sMsg;
            return "[" + _Tag + "]" + msg;
        }

        public void Log(string sLog, params object[] arguments)
        {
            UnityEngine.Debug.Log(_Format(sLog, arguments));
        }

        public void Warn(string sWarn, params object[] arguments)
        {
            UnityEngine.Debug.LogWarning(_Format(sWarn, arguments));
        }

        public void Error(string sError, params object[] arguments)
        {
            UnityEngine.Debug.LogError(_Format(sError, arguments));
        }

        public void Exception(string sException, params object[] arguments)
        {
            UnityEngine.Debug.LogException(new System.Exception(_Format(sException, arguments)));
        }
    }
}
