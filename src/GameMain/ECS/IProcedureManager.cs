/*
 * Contract for running game procedures by Type on top of an IFSMManager; Initialize receives the
 * manager and every procedure that can later be started.
 */
using System;
using XLua;

namespace GameMain.ECS
{
	[LuaCallCSharp(GenFlag.No)]
	public interface IProcedureManager
	{
		Procedure CurrentProcedure { get; }

		float CurrentProcedureTime { get; }

		void Initialize(IFSMManager fsmMgr, params Procedure[] procedures);

		void StartProcedure(Type procedureType);

		bool IsHasProcedure(Type procedureType);

		Procedure GetProcedure(Type procedureType);
	}
}
