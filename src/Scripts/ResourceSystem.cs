/*
 * Sets up an ECS system: Initialize fetches entity groups for ResourceComponent, PanelComponent
 * and CameraComponent, hooks handlers onto the entity-added events of the panel and camera groups,
 * then builds player, robot and scene factories that share this system and its context. Execute
 * just defers to the base.
 */
using GameMain.ECS;

namespace Scripts
{
    public class ResourceSystem : EcsSystem
    {
        private IGroup _RobotGroup;
        private IGroup _PanelGroup;
        private IGroup _CameraGroup;

        private IEntity[] _Entities;
        private int _I, _C;

        private PlayerFactory _PlayerFactory;
        private RobotFactory _RobotFactory;
        private SceneFactory _SceneFactory;
        
        public override void Initialize()
        {
            base.Initialize();
            // Groups are matched by the component type's full name, not by the Type object itself.
            _RobotGroup = _Context.GetGroup(Matcher.AllOf(typeof(ResourceComponent).FullName));
            _PanelGroup = _Context.GetGroup(Matcher.AllOf(typeof(PanelComponent).FullName));
            _PanelGroup.OnEntityAdded += (sender, args) =>
            {
                
            };
            _CameraGroup = _Context.GetGroup(Matcher.AllOf(typeof(CameraComponent).FullName));
            _CameraGroup.OnEntityAdded += (sender, args) =>
            {
                
            };
            
            _PlayerFactory = new PlayerFactory(this, _Context);
            _RobotFactory = new RobotFactory(this, _Context);
            _SceneFactory = new SceneFactory(this, _Context);
        }

        public override void Execute()
        {
            base.Execute();
        }
    }
}
