/*
 * An FPSAction whose Perform logs and records itself, aims at TargetTransform and clears
 * IsCruising in the world state taken from the Soldier component. It plays no animation and raises
 * no event. CheckPrecondition always passes and MoveAgent reports arrival at once.
 */
using UnityEngine;
using XLua;
using GameMain.ECS;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class DieAction : FPSAction
    {


        public DieAction()
        {
        }

        public override void Reset()
        {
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

            GetComponent<Soldier>().GetWorldState()[AICond.IsCruising] = false;

            // Because IsDone is set inside Perform, IsHadDone is true right after the first call.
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
