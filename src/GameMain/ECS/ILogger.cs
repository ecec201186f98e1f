/*
 * Contract for logging at four levels, each taking a message plus params arguments.
 */
using XLua;

namespace GameMain.ECS
{
	[LuaCallCSharp(GenFlag.No)]
	public interface ILogger
	{
		void Log(string sLog, params object[] arguments);

		void Warn(string sWarn, params object[] arguments);

		void Error(string sError, params object[] arguments);

		void Exception(string sException, params object[] arguments);
	}
}
