/*
 * Contract for a finite-state machine whose states are keyed by System.Type. States are added,
 * started, switched and updated with both scaled and real elapsed time.
 */
using XLua;

namespace GameMain.ECS
{
	[LuaCallCSharp(GenFlag.No)]
	public interface IFSM
	{
		System.Type FSMType { get; }

		float CurrentStateTime { get; }

		int FSMStateCount { get; }

		IFSMState CurrentState { get; }

		IFSMState LastState { get; }

		void Start(System.Type _type);

		bool IsHasState(System.Type _type);

		bool AddState(System.Type _type, IFSMState state);

		IFSMState GetState(System.Type _type);

		void SwitchState(System.Type _type);

		void Update(float elapseDelta, float realElapseDelta);

		void Destroy();
	}
}
