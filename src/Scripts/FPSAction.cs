using GameMain.ECS;
using UnityEngine;
using XLua;

namespace Scripts
{
    /// <summary>
    /// Base of the FPS actions. Preconditions, Effects, Cost and Weight are set as data on the
    /// object and read by FPSPlanner; FPSAgent performs the action once it is in range.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public abstract class FPSAction : EntityComponent
    {
        public AIStringBoolDictionary Preconditions = new AIStringBoolDictionary();
        public AIStringBoolDictionary Effects = new AIStringBoolDictionary();
        public float Cost = 1f;
        public float Weight = 0f;
        public float ViewRadius;
        public Transform TargetTransform;
        public Vector3 TargetPosition;

        protected bool IsDone;
        /// <summary>
        /// The object's IGoap, found in Awake.
        /// </summary>
        protected IGoap _DataProvider;
        private bool _InRange;

        public override void Awake()
        {
            base.Awake();
            _DataProvider = GetComponent<IGoap>();
        }

        public float GetCost()
        {
            return Cost;
        }

        public float GetWeight()
        {
            return Weight;
        }

        /// <summary>
        /// Called by the planner before each run: the action is out of range again, its target is
        /// the blackboard's current target, and its own Reset clears the rest.
        /// </summary>
        public void DoReset()
        {
            _InRange = false;
            GameObject target = (GameObject) _DataProvider.GetBlackBoard().GetData(AICond.Data.TargetObject);
            TargetTransform = target != null ? target.transform : null;
            Reset();
        }

        public bool IsInRange()
        {
            return _InRange;
        }

        public void SetInRange(bool inRange)
        {
            _InRange = inRange;
        }

        public abstract void Reset();

        public abstract bool IsHadDone();

        /// <summary>
        /// Checked while planning; false leaves the action out of the search.
        /// </summary>
        public abstract bool CheckPrecondition(GameObject agent, BlackBoard bb);

        /// <summary>
        /// False means the plan failed and the agent plans again.
        /// </summary>
        public abstract bool Perform(GameObject agent, BlackBoard bb);

        /// <summary>
        /// True when the agent must approach (MoveAgent) before Perform.
        /// </summary>
        public abstract bool RequireInRange();

        /// <summary>
        /// True once the agent is where the action can be performed.
        /// </summary>
        public abstract bool MoveAgent(GameObject agent, BlackBoard bb);
    }
}
