/*
 * Contract for one Type-keyed IFSM state, with lifecycle hooks for setup, entry, exit, update and
 * teardown, plus a switch request.
 */
using System;
using XLua;

namespace GameMain.ECS
{
	[LuaCallCSharp(GenFlag.No)]
	public interface IFSMState
	{
		IFSM FSM { get; set; }

		System.Type StateType { get; }

		void OnInit(IFSM fsm);

		void OnPrepare();

		void OnActive();

		void OnEnter();

		void OnExit();

		void OnUpdate(float elapseDelta, float realElapseDelta);

		void OnDestroy();

		void SwitchState(System.Type _type);
	}
}
