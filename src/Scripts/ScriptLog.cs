/*
 * Logging facade that Lua can call, sending messages to one UnityLogger named "Scripts". The
 * tagged variants put a tag such as "[Lua]" or "[GameState]" in front of the format string. Each
 * method passes its format and arguments on to the logger together.
 */
using GameMain.ECS;
using XLua;

namespace Scripts
{
    [LuaCallCSharp]
    public class ScriptLog 
    {
        private static ScriptLog _Inst;
        public static ScriptLog Inst
        {
            get
            {
                // Created on first access and reused on every later access.
                if (_Inst == null)
                    _Inst = new ScriptLog();
                
                return _Inst;
            }
        }

        private ILogger _Logger;
        public ScriptLog()
        {
            _Logger = new UnityLogger("Scripts");
        }

        public void AssistLog(string sLog, params object[] arguments)
        {
            // The tag is prepended to the format string, so {0}-style placeholders in sLog still
            // line up with arguments.
            _Logger.Log("[assist]" + sLog, arguments);
        }
        public void LuaLog(string sLog, params object[] arguments)
        {
            _Logger.Log("[Lua]" + sLog, arguments);
        }
        public void StateLog(string sLog, params object[] arguments)
        {
            _Logger.Log("[GameState]" + sLog, arguments);
        }
        public void Log(string sLog, params object[] arguments)
        {
            _Logger.Log(sLog, arguments);
        }
        public void LuaWarn(string sWarn, params object[] arguments)
        {
            _Logger.Warn("[Lua]" + sWarn, arguments);
        }
        public void Warn(string sWarn, params object[] arguments)
        {
            _Logger.Warn(sWarn, arguments);
        }
        public void LuaError(string sError, params object[] arguments)
        {
            _Logger.Error("[Lua]" + sError, arguments);
        }
        public void Error(string sError, params object[] arguments)
        {
            _Logger.Error(sError, arguments);
        }
        public void LuaException(string sException, params object[] arguments)
        {
            _Logger.Exception("[Lua]" + sException, arguments);
        }
        public void Exception(string sException, params object[] arguments)
        {
            _Logger.Exception(sException, arguments);
        }
        
    }   
}
