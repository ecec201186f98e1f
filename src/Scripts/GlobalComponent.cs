/*
 * Adds property and event components to the GameObject before base Awake runs, so both already
 * exist when it does.
 */
using GameMain.ECS;
using XLua;

namespace Scripts
{
    //全局设置component
    [LuaCallCSharp(GenFlag.No)]
    public class GlobalComponent : EntityComponent {
        public override void Awake() {
            gameObject.AddComponent<PropertyComponent>();

            gameObject.AddComponent<EventComponent>();

            base.Awake();
        }
    }
}
