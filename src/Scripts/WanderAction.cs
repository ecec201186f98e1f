/*
 * Makes an agent roam between random NavMesh points within ViewRadius (5) of itself.
 * CheckPrecondition passes only when the NavMeshAgent has finished travelling, and at that moment
 * it samples a new point into _WanderPos. Perform then sends the agent there. Start must run
 * before CheckPrecondition, because it caches the NavMeshAgent that the check reads.
 */
using UnityEngine;
using UnityEngine.AI;



using System;
using Assets.Scripts;
using XLua;
using GameMain.ECS;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class WanderAction : FPSAction
    {
        private NavMeshAgent _NavMeshAgent;
        /// <summary>
        /// Holds the most recent raw random point, before it is snapped to the NavMesh.
        /// </summary>
        public Vector3 NewDest;
        private Vector3 _WanderPos = Vector3.zero;

        public WanderAction()
        {
            ViewRadius = 5;
        }

        public void Start()
        {
            _NavMeshAgent = gameObject.GetComponent<NavMeshAgent>();
            // TargetPosition starts at the spawn position until the first Perform replaces it.
            TargetPosition = this.transform.position;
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

            // Together these checks mean the agent has arrived: remainingDistance is unreliable
            // while a path is pending, and an agent with no path or zero velocity has nothing left
            // to follow.
            if (!_NavMeshAgent.pathPending)
            {
                if (_NavMeshAgent.remainingDistance <= _NavMeshAgent.stoppingDistance)
                {
                    if (!_NavMeshAgent.hasPath || _NavMeshAgent.velocity.sqrMagnitude == 0f)
                    {
                        _NewDestination();
                        return true;
                    }
                }
            }
            return false;
        }

        public override bool Perform(GameObject agent, BlackBoard bb)
        {
            ScriptLog.Inst.Log("Perform:{0}", GetType().FullName);
            FPSAgent m_agent = GetComponent<FPSAgent>();
            m_agent.RecordAction(GetType());
            m_agent.AimTransform = TargetTransform;

            // Walks to the point chosen in CheckPrecondition; if sampling failed it is the previous
            // point, or the origin at first.
            TargetPosition = _WanderPos;
            _NavMeshAgent.SetDestination(TargetPosition);

            IsDone = true;
            return true;
        }

        public override bool RequireInRange()
        {
            return false;
        }

        public override bool MoveAgent(GameObject agent, BlackBoard bb)
        {
            // Example: with ViewRadius 5, a TargetTransform 3 units away returns true and one 6
            // units away returns false.
            return Vector3.Distance(TargetTransform.position, agent.transform.position) < ViewRadius;
        }

        private void _NewDestination()
        {
            // insideUnitSphere scales to any point up to ViewRadius away, above or below as well.
            // Example: (0.2,-0.5,0.6)·5 = (1,-2.5,3), which is then added to the agent's position.
            NewDest = UnityEngine.Random.insideUnitSphere * ViewRadius + transform.position;
            NavMeshHit hit;
            // This searches within ViewRadius of that point, using area mask 1, for the closest
            // NavMesh position. If none is found, _WanderPos keeps its previous value.
            if (NavMesh.SamplePosition(NewDest, out hit, ViewRadius, 1))
            {
                _WanderPos = hit.position;
            }
        }
    }
}
