using System.Collections.Generic;
using XLua;

namespace Scripts
{
    /// <summary>
    /// Pools the nodes, states and action sets FPSPlanner takes during one planning run. Every
    /// object handed out stays in use until Release returns them all to the free lists.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public static class FPSNodeManager
    {
        private static readonly Stack<FPSNode> _FreeNodes = new Stack<FPSNode>();
        private static readonly List<FPSNode> _UsedNodes = new List<FPSNode>();
        private static readonly Stack<AIStringBoolDictionary> _FreeStates = new Stack<AIStringBoolDictionary>();
        private static readonly List<AIStringBoolDictionary> _UsedStates = new List<AIStringBoolDictionary>();
        private static readonly Stack<HashSet<FPSAction>> _FreeActionSets = new Stack<HashSet<FPSAction>>();
        private static readonly List<HashSet<FPSAction>> _UsedActionSets = new List<HashSet<FPSAction>>();

        /// <summary>
        /// Hands out an empty set.
        /// </summary>
        public static HashSet<FPSAction> GetFreeActionSet()
        {
            HashSet<FPSAction> set = _FreeActionSets.Count > 0 ? _FreeActionSets.Pop() : new HashSet<FPSAction>();
            set.Clear();
            _UsedActionSets.Add(set);
            return set;
        }

        public static FPSNode GetFreeNode(FPSNode parent, float runningCost, float weight, AIStringBoolDictionary state, FPSAction action)
        {
            FPSNode node = _FreeNodes.Count > 0 ? _FreeNodes.Pop() : new FPSNode();
            node.parent = parent;
            node.runningCost = runningCost;
            node.weight = weight;
            node.state = state;
            node.action = action;
            _UsedNodes.Add(node);
            return node;
        }

        /// <summary>
        /// A reused state keeps its old entries; the caller clears it (FPSPlanner.PopulateState).
        /// </summary>
        public static AIStringBoolDictionary GetFreeState()
        {
            AIStringBoolDictionary state = _FreeStates.Count > 0 ? _FreeStates.Pop() : new AIStringBoolDictionary();
            _UsedStates.Add(state);
            return state;
        }

        /// <summary>
        /// Returns everything handed out since the last release. Nodes drop their links so they
        /// hold no state, action or parent while free.
        /// </summary>
        public static void Release()
        {
            foreach (FPSNode node in _UsedNodes)
            {
                node.parent = null;
                node.state = null;
                node.action = null;
                _FreeNodes.Push(node);
            }

            foreach (AIStringBoolDictionary state in _UsedStates)
            {
                _FreeStates.Push(state);
            }

            foreach (HashSet<FPSAction> set in _UsedActionSets)
            {
                _FreeActionSets.Push(set);
            }

            _UsedNodes.Clear();
            _UsedStates.Clear();
            _UsedActionSets.Clear();
        }
    }
}
