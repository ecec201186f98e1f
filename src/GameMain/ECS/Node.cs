namespace GameMain.ECS
{
    /// <summary>
    /// Base of the framework classes that report problems themselves. Each message goes to
    /// ECSLog, prefixed with the reporting class's name, e.g. "[GroupObserver]".
    /// </summary>
    public abstract class Node
    {
        private string _Prefix(string sMsg)
        {
            return "[" + GetType().Name + "]" + sMsg;
        }

        protected void Log(string sLog, params object[] arguments)
        {
            ECSLog.Inst.Log(_Prefix(sLog), arguments);
        }

        protected void Warn(string sWarn, params object[] arguments)
        {
            ECSLog.Inst.Warn(_Prefix(sWarn), arguments);
        }

        protected void Error(string sError, params object[] arguments)
        {
            ECSLog.Inst.Error(_Prefix(sError), arguments);
        }

        protected void Exception(string sException, params object[] arguments)
        {
            ECSLog.Inst.Exception(_Prefix(sException), arguments);
        }
    }
}
