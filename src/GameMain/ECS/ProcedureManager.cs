/*
 * Runs the procedures as one FSM created through an FSMManager. Initialize must come first,
 * because until then the FSM is null and every query and start call goes straight to it.
 */
using System;
using GameMain.ECS;


namespace GameMain.ECS
{
    public class ProcedureManager : Node, IProcedureManager
    {
        private IFSMManager _FSMManager;
        private IFSM _ProcedureFSM;

        /// <summary>
        /// 当前的state
        /// </summary>
        public Procedure CurrentProcedure
        {
            get
            {
                // Gives null when the current state is not a Procedure.
                return _ProcedureFSM.CurrentState as Procedure;
            }
        }
        public float CurrentProcedureTime
        {
            get
            {
                return _ProcedureFSM.CurrentStateTime;
            }
        }

        public ProcedureManager()
        {
            _FSMManager = null;
            _ProcedureFSM = null;
        }

        public Procedure GetProcedure(Type procedureType)
        {
            return (Procedure)_ProcedureFSM.GetState(procedureType);
        }
        public void Initialize(IFSMManager fsmMgr, params Procedure[] procedures)
        {
            _FSMManager = fsmMgr;
            // CreateFSM returns null when no procedures are passed or when the first procedure's
            // type already keys an FSM, and _ProcedureFSM is then left null.
            _ProcedureFSM = _FSMManager.CreateFSM(procedures);
        }

        public bool IsHasProcedure(Type procedureType)
        {
            return _ProcedureFSM.IsHasState(procedureType);
        }

        public void StartProcedure(Type procedureType)
        {
            _ProcedureFSM.Start(procedureType);
        }
    }
}
