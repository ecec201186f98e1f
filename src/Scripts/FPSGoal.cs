/*
 * Defines a planner goal behaviour that, on Awake, names itself after its runtime type and
 * requires HurtEnemy and reconcilePosition to be true. The file also holds a table of goal-name
 * string constants.
 */
using Telvatra;
using XLua;

namespace Scripts
{
    /**
	 * defines a Goal that an AI is attempting to achieve
	 */

    [LuaCallCSharp(GenFlag.No)]
    public class CollectResourceGoal : GoalBehaviour {
        public string ResourceName = "TestRes";

        public float WarnDelay { get; set; }

        private float warnCooldown;

        public override void Awake() {
            base.Awake();

            // Using GetType keeps the name correct for subclasses.
            Name = GetType().Name;
            WarnDelay = 2f;
            
            _Goal.Set("HurtEnemy", true);
            _Goal.Set("reconcilePosition", true);
        }

        public override string ToString() {
            return string.Format("FPS Goal('{0}', '{1}')", Name, ResourceName);
        }
    }

    [LuaCallCSharp(GenFlag.No)]
    public class Goals {
        public static string KeepAlive = "KeepAlive";
        public static string KillEnemy = "KillEnemy";
        public static string OccupiedArea = "OccupiedArea";
        public static string DoOtherThing = "DoOtherThing";
    }
}
