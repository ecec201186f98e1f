/*
 * Contract for creating state machines from given states and counting them.
 */
using XLua;

namespace GameMain.ECS
{
	[LuaCallCSharp(GenFlag.No)]
	public interface IFSMManager
	{
		int FSMCount { get; }

		bool IsHasFSM(System.Type _type);

		IFSM CreateFSM(params IFSMState[] states);
	}
}
