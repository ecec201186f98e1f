using GameMain.ECS;
using UnityEngine;
using XLua;

namespace Scripts
{
    /// <summary>
    /// The Robot's brain: hands out its goals and, each tick, turns what the sensors left on the
    /// blackboard into the facts the planner reads.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class FPSBrain : EntityComponent, IBrain
    {
        /// <summary>
        /// Goal facts in priority order, set as data on the object.
        /// </summary>
        public AIStringBoolDictionary Goals = new AIStringBoolDictionary();
        private readonly AIStringBoolDictionary _GoalState = new AIStringBoolDictionary();

        public void Init()
        {
            _GoalState.Clear();
            foreach (var goal in Goals)
            {
                _GoalState.Add(goal.Key, goal.Value);
            }
        }

        /// <summary>
        /// A target on the blackboard gives IsHasTarget, its liveness IsTargetLiving, and being
        /// within the blackboard's fire range IsCloseToTarget.
        /// </summary>
        public void Tick(IGoap goap)
        {
            BlackBoard bb = goap.GetBlackBoard();
            AIStringBoolDictionary worldState = goap.GetWorldState();
            GameObject target = (GameObject) bb.GetData(AICond.Data.TargetObject);
            worldState[AICond.IsHasTarget] = target != null;
            worldState[AICond.IsTargetLiving] = (bool) bb.GetData(AICond.IsTargetLiving);
            worldState[AICond.IsCloseToTarget] = target != null &&
                Vector3.Distance(transform.position, target.transform.position) <= (float) bb.GetData(AICond.Data.TargeInFireRange);
        }

        /// <summary>
        /// A released brain has no goal, so no plan is made.
        /// </summary>
        public void Release()
        {
            _GoalState.Clear();
        }

        public AIStringBoolDictionary NextGoal()
        {
            return _GoalState;
        }
    }
}
