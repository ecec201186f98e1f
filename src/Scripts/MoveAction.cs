/*
 * An action that must be in range: RequireInRange is true, and MoveAgent reports arrival once
 * TargetTransform is strictly closer than ViewRadius. Perform only stores its type name as the
 * agent's RunningAction and plays "Run_1". It sets no NavMesh destination and no world-state flag.
 */
using UnityEngine;
using UnityEngine.AI;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class MoveAction : FPSAction
    {
        public MoveAction()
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
            // Unlike the other actions, this writes RunningAction directly instead of calling
            // RecordAction, and it leaves AimTransform unchanged.
            GetComponent<FPSAgent>().RunningAction = GetType().Name;
            Call(E_EVT.OnCrossFade, "Run_1");

            IsDone = true;
            return true;
        }

        public override bool RequireInRange()
        {
            return true;
        }

        public override bool MoveAgent(GameObject agent, BlackBoard bb)
        {
            // Example: with ViewRadius 5, a target exactly 5 units away is not yet in range, while
            // one 4.9 units away is.
            return Vector3.Distance(TargetTransform.position, agent.transform.position) < ViewRadius;
        }
    }
}
