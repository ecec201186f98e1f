namespace Telvatra
{
    public interface IGoal
    {
        string Name { get; set; }
        /// <summary>
        /// The facts the goal wants to be true.
        /// </summary>
        IPrecondition GetGoalState();
    }
}
