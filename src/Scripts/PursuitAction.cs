/*
 * Chases a target object taken from the blackboard while it is at least ViewRadius (18) away.
 * CheckPrecondition fails when there is no target. Otherwise it stores as TargetPosition either
 * the target's position, when the target is far enough to chase, or the agent's own position.
 * Perform then enables the NavMeshAgent, drives to that stored point, plays the run animation and
 * clears IsCruising. MoveAgent always returns false.
 */
using UnityEngine;
using UnityEngine.AI;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class PursuitAction : FPSAction
    {
        public PursuitAction()
        {
            ViewRadius = 18;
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

            GameObject target = (GameObject)bb.GetData(AICond.Data.TargetObject);
            if (target == null)
            {
                return false;
            }

            // Example: a target 25 units away gives 25 >= 18, so the chase point is the target. At
            // 10 units the precondition fails.
            bool canPerform = Vector3.Distance(agent.transform.position, target.transform.position) >= ViewRadius;
            if (canPerform)
            {
                TargetPosition = target.transform.position;
                return canPerform;
            }
            // If Perform still runs after a failed check, the agent stays where it is instead of
            // heading to an older chase point.
            TargetPosition = agent.transform.position;
            return canPerform;
        }

        public override bool Perform(GameObject agent, BlackBoard bb)
        {
            ScriptLog.Inst.Log("Perform:{0}", GetType().FullName);
            FPSAgent m_agent = GetComponent<FPSAgent>();
            m_agent.RecordAction(GetType());
            m_agent.AimTransform = TargetTransform;
            // The obstacle goes off before the agent comes on, reversing what Fire and Reload set.
            GetComponent<NavMeshObstacle>().enabled = false;
            NavMeshAgent m_NavMeshAgent = GetComponent<NavMeshAgent>();
            m_NavMeshAgent.enabled = true;
            // TargetPosition is the snapshot taken in CheckPrecondition, so later movement by the
            // target is only picked up at the next check.
            m_NavMeshAgent.SetDestination(TargetPosition);

            this.CallT<string>(E_EVT.OnCrossFade, "Run_1");

            agent.GetComponent<Soldier>().GetWorldState()[AICond.IsCruising] = false;
            IsDone = true;
            return true;
        }

        public override bool RequireInRange()
        {
            return false;
        }

        public override bool MoveAgent(GameObject agent, BlackBoard bb)
        {
            return false;
        }
    }
}
