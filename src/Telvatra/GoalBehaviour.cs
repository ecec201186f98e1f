using UnityEngine;

namespace Telvatra
{
    /// <summary>
    /// Base of the goal components; subclasses fill _Goal in Awake after calling the base.
    /// </summary>
    public class GoalBehaviour : MonoBehaviour, IGoal
    {
        protected IPrecondition _Goal;
        public string Name { get; set; }

        public virtual void Awake()
        {
            _Goal = new Precondition();
        }

        public IPrecondition GetGoalState()
        {
            return _Goal;
        }
    }
}
