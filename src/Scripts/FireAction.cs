/*
 * Puts a soldier into a firing stance. Perform disables the NavMeshAgent and enables the
 * NavMeshObstacle so the soldier stands still, plays the "Fire" animation and clears IsCruising.
 * MoveAgent fails when there is no target and otherwise reports whether TargetTransform is within
 * ViewRadius. The constructor sets ViewRadius to 18 and FieldOfView to 30.
 */
using UnityEngine;
using UnityEngine.AI;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class FireAction : FPSAction
    {
        public float FieldOfView;

        public FireAction()
        {
            ViewRadius = 18;
            FieldOfView = 30;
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
            return true;
        }

        public override bool Perform(GameObject agent, BlackBoard bb)
        {
            ScriptLog.Inst.Log("Perform:{0}", GetType().FullName);
            FPSAgent m_agent = GetComponent<FPSAgent>();
            m_agent.RecordAction(GetType());
            m_agent.AimTransform = TargetTransform;

            // The agent is disabled before the obstacle is enabled, so the two are never on
            // together; Cruise and Pursuit switch them back.
            GetComponent<NavMeshAgent>().enabled = false;
            GetComponent<NavMeshObstacle>().enabled = true;
            GameObject attackTarget = (GameObject)bb.GetData(AICond.Data.TargetObject);

            Call(E_EVT.OnCrossFade, "Fire");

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
            // A missing target means there is nothing to fire at, so the agent is reported as not
            // in position.
            if (TargetTransform == null)
            {
                return false;
            }
            // RequireInRange returns false in this class, so this branch is skipped and only the
            // distance test below decides.
            if (RequireInRange())
            {
                GetComponent<NavMeshObstacle>().enabled = false;
                NavMeshAgent m_NavMeshAgent = agent.GetComponent<NavMeshAgent>();
                if (m_NavMeshAgent.enabled)
                {
                    m_NavMeshAgent.SetDestination(TargetTransform.position);
                }
            }

            // Example: with ViewRadius 18, a target 12 units away returns true and one 20 units
            // away returns false.
            return Vector3.Distance(TargetTransform.position, agent.transform.position) <= ViewRadius;
        }
    }
}
