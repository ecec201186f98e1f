/*
 * Sends a soldier to a random point near a cruise area read from the blackboard. CheckPrecondition
 * always passes, but it writes into the world state whether the soldier is already within
 * ViewRadius of that area (IsCruiseDone). Perform swaps the NavMesh obstacle for the NavMeshAgent,
 * sets a destination, plays the run animation and raises IsCruising. It marks itself done
 * immediately instead of waiting for arrival.
 */
using UnityEngine;
using XLua;
using GameMain.ECS;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class CruiseAction : FPSAction
    {


        public CruiseAction()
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
            AIStringBoolDictionary worldState = _DataProvider.GetWorldState();

            Transform m_CruiseArea = (Transform)bb.GetData(AICond.Data.CruiseAreaTransform);
            if (m_CruiseArea != null)
            {
                // Example: with ViewRadius 5 and the area 4 units away, canSkip is true and
                // IsCruiseDone is set; with no area on the blackboard, IsCruiseDone is false.
                bool canSkip = Vector3.Distance(transform.position, m_CruiseArea.position) <= ViewRadius;
                worldState[AICond.IsCruiseDone] = canSkip;

            }
            else
            {
                worldState[AICond.IsCruiseDone] = false;
            }

            return true;
        }

        public override bool Perform(GameObject agent, BlackBoard bb)
        {
            FPSAgent m_agent = GetComponent<FPSAgent>();
            m_agent.RecordAction(GetType());
            m_agent.AimTransform = TargetTransform;


            // The obstacle is switched off before the agent is switched on. Fire and Reload switch
            // these the other way, so this step restores pathfinding after them.
            GetComponent<UnityEngine.AI.NavMeshObstacle>().enabled = false;
            UnityEngine.AI.NavMeshAgent m_NavMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
            m_NavMeshAgent.enabled = true;

            Transform m_CruiseArea = (Transform)bb.GetData(AICond.Data.CruiseAreaTransform);
            // With no cruise area on the blackboard the point is picked around the soldier.
            if (m_CruiseArea == null)
            {
                m_CruiseArea = this.transform;
            }

            TargetPosition = m_CruiseArea.position;

            // The offsets are drawn separately on each axis from a square 2·ViewRadius wide, and y
            // keeps the area's height. Example: area at (10,0,10), ViewRadius 5, draws of 3 and -2
            // give (13,0,8).
            TargetPosition.x += UnityEngine.Random.Range(-ViewRadius, ViewRadius);
            TargetPosition.z += UnityEngine.Random.Range(-ViewRadius, ViewRadius);
            m_NavMeshAgent.SetDestination(TargetPosition);

            //播放动画

            Call(E_EVT.OnCrossFade, "Run_1");

            // Cease, Die, Fire, Pursuit and Reload clear this flag again.
            _DataProvider.GetWorldState()[AICond.IsCruising] = true;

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
