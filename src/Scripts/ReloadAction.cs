/*
 * Starts a reload. Perform holds the soldier in place by disabling the NavMeshAgent and enabling
 * the NavMeshObstacle, sets IsReloading and clears IsCruising in the Soldier's world state, and
 * plays the "Filling" animation. It finishes in one call and does not change the bullet count;
 * WeaponComponent refills that when an OnReloadFinished event reaches it.
 */
using UnityEngine;
using UnityEngine.AI;
using XLua;
using GameMain.ECS;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class ReloadAction : FPSAction
    {
        public ReloadAction()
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
            FPSAgent m_agent = GetComponent<FPSAgent>();
            m_agent.RecordAction(GetType());
            m_agent.AimTransform = TargetTransform;

            // The agent goes off before the obstacle comes on, so both are never enabled at once.
            GetComponent<NavMeshAgent>().enabled = false;
            GetComponent<NavMeshObstacle>().enabled = true;
            AIStringBoolDictionary worldState = agent.GetComponent<Soldier>().GetWorldState();
            // This action only sets IsReloading; it never clears it.
            worldState[AICond.IsReloading] = true;
            worldState[AICond.IsCruising] = false;

            this.CallT<string>(E_EVT.OnCrossFade, "Filling");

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
