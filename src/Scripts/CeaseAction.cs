/*
 * An FPSAction whose Perform records itself on the FPSAgent, aims the agent at TargetTransform,
 * raises OnCeaseFire and clears the IsCruising world-state flag. CheckPrecondition always passes,
 * RequireInRange is false and MoveAgent reports arrival at once, so a single Perform call
 * completes the action.
 */
using UnityEngine;
using XLua;
using GameMain.ECS;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class CeaseAction : FPSAction
    {

        public CeaseAction()
        {
        }

        public override void Reset()
        {
            // Clearing IsDone lets the same instance run again later, because IsHadDone reports
            // this flag.
            IsDone = false;
        }

        public override bool IsHadDone()
        {
            return IsDone;
        }

        public override bool CheckPrecondition(GameObject agent, BlackBoard bb)
        {
            _DataProvider.GetWorldState();
            return true;
        }

        public override bool Perform(GameObject agent, BlackBoard bb)
        {
            ScriptLog.Inst.Log("Perform:{0}", GetType().FullName);
            FPSAgent m_agent = GetComponent<FPSAgent>();
            m_agent.RecordAction(GetType());
            m_agent.AimTransform = TargetTransform;

            Call(E_EVT.OnCeaseFire);
            _DataProvider.GetWorldState()[AICond.IsCruising] = false;

            IsDone = true;
            return true;
        }

        public override bool RequireInRange()
        {
            return false;
        }

        public override bool MoveAgent(GameObject agent, BlackBoard bb)
        {
            return true;
        }
    }
}
