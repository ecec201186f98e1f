/*
 * ILogger implementation whose four methods ignore the message and arguments, so logging through
 * it produces no output.
 */
namespace GameMain.ECS
{
    public class FrameworkLogger : ILogger
    {
        public void Error(string sError, params object[] arguments)
        {
        }


        public void Log(string sLog, params object[] arguments)
        {
        }

        public void Warn(string sWarn, params object[] arguments)
        {
        }

        public void Exception(string sException, params object[] arguments)
        {
        }
        
    }
}
