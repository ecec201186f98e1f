namespace Telvatra
{
    // The planner's types as PlannerMgr names them; its bodies are empty and use none of their
    // members.
    public interface IPlannerMgr
    {
    }

    [System.Serializable]
    public class PlannerSetting
    {
    }

    public class PlannerThread
    {
    }

    public class Work
    {
    }

    public class ActuatorState
    {
    }
}
