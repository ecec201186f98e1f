/*
 * Contract for an AI state with a transition list, an owning StateMachine, an activation test, a
 * priority and enter and exit hooks.
 */
using System.Collections.Generic;

namespace Scripts
{
    public interface IAiState
    {
        List<IAiTransitions> ListTransition { get; set; }
        void SetSM(StateMachine sm);
        // 检测是否需要开启此状态
        bool IsActive();
        // 优先级，倒序检测 int.min最高优先级
        int GetPriority();

        void OnEnter();
        void OnExit();
    }
}
