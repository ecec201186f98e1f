/*
 * Brings a soldier to rest. Perform records the action, aims at TargetTransform, stops any NavMesh
 * travel, plays the "Idle" animation and sets IsIdling in the Soldier's world state. The
 * precondition always passes and MoveAgent reports arrival at once. The NavMeshObstacle is not
 * touched, so whichever of agent or obstacle the previous action enabled stays on.
 */
using UnityEngine;
using XLua;
using GameMain.ECS;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class IdleAction : FPSAction
    {
        public GameObject TargetObject;

        public IdleAction()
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


            // Setting the destination to the current position stops travel; an agent that Fire or
            // Reload switched off already stands still and is left alone.
            UnityEngine.AI.NavMeshAgent m_NavMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
            if (m_NavMeshAgent.enabled)
            {
                m_NavMeshAgent.SetDestination(agent.transform.position);
            }

            Call(E_EVT.OnCrossFade, "Idle");

            // Unlike the other actions, this sets IsIdling and leaves IsCruising alone, so a
            // cruise flag raised earlier stays true.
            agent.GetComponent<Soldier>().GetWorldState()[AICond.IsIdling] = true;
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
