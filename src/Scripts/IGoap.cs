/*
 * Contract for a goal-driven agent controller. It supplies world and goal states and a blackboard,
 * and moves the agent for an FPSAction, reporting the result as a bool. It also has separate init,
 * tick and release steps.
 */
using XLua;
using UnityEngine;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public interface IGoap
    {
        IAgent          Agent { get; set; }
        AIStringBoolDictionary   GetWorldState();
        AIStringBoolDictionary   CreateGoalState();
        BlackBoard              GetBlackBoard();
        bool                    MoveAgent(FPSAction nextAction, GameObject agent, BlackBoard bb);
        void                    Init();
        void                    Tick();
        void                    Release();
    }
}
