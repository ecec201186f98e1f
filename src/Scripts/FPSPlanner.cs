using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class FPSPlanner {
        /// <summary>
        /// Plans forward from worldState and returns the actions in execution order, or null when
        /// no chain of usable actions reaches the goal.
        /// </summary>
        public Queue<FPSAction> MakePlan(GameObject agent, HashSet<FPSAction> availableActions, AIStringBoolDictionary worldState, KeyValuePair<string, bool> goal, IGoap goap) {
            // Every action is reset before its precondition check, so state left from the previous
            // planning run does not affect this one.
            foreach (FPSAction act in availableActions) {
                act.DoReset();
            }

            // Only actions whose check against this agent and blackboard passes take part in the
            // search.
            HashSet<FPSAction> usableActions = FPSNodeManager.GetFreeActionSet();
            foreach (FPSAction a in availableActions) {
                if (a.CheckPrecondition(agent, goap.GetBlackBoard())) {
                    usableActions.Add(a);
                }
            }

            List<FPSNode> leaves = new List<FPSNode>();
            FPSNode start = FPSNodeManager.GetFreeNode(null, 0, 0, worldState, null);

            // Every node whose state meets the goal is added to leaves; the search branches over
            // all of them rather than stopping at the first.
            bool success = _BuildGraph(start, leaves, usableActions, goal);
            if (!success) {
                // oh no,we didn't get a plan
                FPSNodeManager.Release();
                return null;
            }

            // Keeps the leaf that BetterThen prefers; when neither wins, the earlier leaf stays.
            FPSNode cheapest = null;
            foreach (FPSNode leaf in leaves) {
                if (cheapest == null) {
                    cheapest = leaf;
                } else {
                    if (leaf.BetterThen(cheapest)) {
                        cheapest = leaf;
                    }
                }
            }

            List<FPSAction> result = new List<FPSAction>();
            FPSNode n = cheapest;
            // Walks parent links back to the root, whose action is null and so is skipped;
            // Insert(0) puts the first step at the front.
            while (n != null) {
                if (n.action != null) {
                    result.Insert(0, n.action);
                }

                n = n.parent;
            }

            // The path has already been copied into result, so the nodes taken from FPSNodeManager
            // are no longer read after this call.
            FPSNodeManager.Release();

            Queue<FPSAction> queue = new Queue<FPSAction>();
            foreach (FPSAction a in result) {
                queue.Enqueue(a);
            }

            return queue;
        }

        private bool _BuildGraph(FPSNode parent, List<FPSNode> leaves, HashSet<FPSAction> usableActions, KeyValuePair<string, bool> goal) {
            bool foundOne = false;

            // go through each action available at this node and see if we can use it here
            foreach (FPSAction action in usableActions) {
                // if the parent state has the conditions for this action's preconditions, we can use it here
                if (IsInState(action.Preconditions, parent.state)) {
                    // apply the action's effects to the parent state
                    AIStringBoolDictionary currentState = PopulateState(parent.state, action.Effects);
                    // Cost and weight accumulate along the branch: a parent cost of 2 plus an
                    // action cost of 3 gives 5.
                    FPSNode node = FPSNodeManager.GetFreeNode(parent, parent.runningCost + action.GetCost(), parent.weight + action.GetWeight(), currentState, action);

                    // Below the root, an action with no preconditions is skipped. Any other action
                    // must have at least one precondition met by the previous action's effects, so
                    // each step builds on the one before.
                    if (action.Preconditions.Count == 0 && parent.action != null) {
                        continue;
                    } else if (parent.action != null) {
                        if (!IsCondRelation(action.Preconditions, parent.action.Effects)) {
                            continue;
                        }
                    }

                    if (IsFillGoal(goal, currentState)) {
                        // we found a solution!
                        leaves.Add(node);
                        foundOne = true;
                    } else {
                        // not at a solution yet, so test all the remaining actions and branch out the tree
                        HashSet<FPSAction> subset = CalcActionSubset(usableActions, action);
                        bool found = _BuildGraph(node, leaves, subset, goal);
                        if (found) {
                            foundOne = true;
                        }
                    }
                }
            }

            return foundOne;
        }

        /// <summary>
        /// True as soon as one precondition matches an effect in both key and value; empty
        /// preconditions give false.
        /// </summary>
        private bool IsCondRelation(AIStringBoolDictionary preconditions, AIStringBoolDictionary effects) {
            foreach (KeyValuePair<string, bool> cond in preconditions) {
                if (effects.ContainsKey(cond.Key) && effects[cond.Key] == cond.Value) {
                    return true;
                }
            }

            return false;
        }

        /**
		 * Returns a HashSet of actions not including the passed in action.
		 */
        private HashSet<FPSAction> CalcActionSubset(HashSet<FPSAction> actions, FPSAction removeMe) {
            HashSet<FPSAction> subset = FPSNodeManager.GetFreeActionSet();

            foreach (FPSAction a in actions) {
                if (!a.Equals(removeMe)) {
                    subset.Add(a);
                }
            }

            return subset;
        }

        /**
		 * Check that all items in 'test' are in 'state'. If just one does not match or is not there
		 * then this returns false.
		 */
        private bool IsInState(AIStringBoolDictionary test, AIStringBoolDictionary state) {
            // An empty test set matches any state.
            bool allMatch = true;

            foreach (KeyValuePair<string, bool> t in test) {
                bool match = state.ContainsKey(t.Key) && state[t.Key] == t.Value;

                if (!match) {
                    allMatch = false;
                    break;
                }
            }

            return allMatch;
        }

        private bool IsFillGoal(KeyValuePair<string, bool> goal, AIStringBoolDictionary state) {
            return state.ContainsKey(goal.Key) && state[goal.Key] == goal.Value;
        }

        private AIStringBoolDictionary PopulateState(AIStringBoolDictionary currentState, AIStringBoolDictionary stateChange) {
            // Pooled states can still hold old entries, so the state is cleared before the copy.
            AIStringBoolDictionary state = FPSNodeManager.GetFreeState();
            state.Clear();
            // copy the KVPs over as new objects
            foreach (KeyValuePair<string, bool> s in currentState) {
                state.Add(s.Key, s.Value);
            }

            foreach (KeyValuePair<string, bool> change in stateChange) {
                // if the key exists in the current state, update the Value
                if (state.ContainsKey(change.Key)) {
                    state[change.Key] = change.Value;
                } else {
                    // if it does not exist in the current state, add it
                    state.Add(change.Key, change.Value);
                }
            }

            return state;
        }
    }
}
