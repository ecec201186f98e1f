/*
 * An action whose CheckPrecondition always returns false after storing the agent's position as
 * TargetPosition, so a caller that gates on that result never starts it. When Perform does run, it
 * records and aims the agent, raises OnNpcDie with false and marks itself done. It needs no range,
 * and MoveAgent reports arrival at once.
 */
using UnityEngine;
using XLua;
using Scripts;
using GameMain.ECS;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class ReliveAction : FPSAction
    {
        private float CurrentDieTime;

        public ReliveAction()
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

            TargetPosition = agent.transform.position;
            return false;
        }

        public override bool Perform(GameObject agent, BlackBoard bb)
        {
            ScriptLog.Inst.Log("Perform:{0}", GetType().FullName);
            FPSAgent m_agent = GetComponent<FPSAgent>();
            m_agent.RecordAction(GetType());
            m_agent.AimTransform = TargetTransform;

            // The false argument is passed to the OnNpcDie handlers, which decide what it selects.
            Call(E_EVT.OnNpcDie, false);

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
