using XLua;

namespace Scripts
{
    /// <summary>
    /// One step of FPSPlanner's search: the state reached by applying action to parent's state,
    /// with the cost and weight summed along the branch. The root has no parent and no action.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class FPSNode
    {
        public FPSNode parent;
        public float runningCost;
        public float weight;
        public AIStringBoolDictionary state;
        public FPSAction action;

        /// <summary>
        /// The lower running cost wins; on equal cost the higher weight wins. Equal on both gives
        /// false, so the planner keeps the earlier leaf.
        /// </summary>
        public bool BetterThen(FPSNode other)
        {
            if (runningCost != other.runningCost)
            {
                return runningCost < other.runningCost;
            }

            return weight > other.weight;
        }
    }
}
