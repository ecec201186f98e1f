using GameMain.ECS;
using System;
using UnityEngine;

namespace Scripts
{

    /// <summary>
    /// 上下文
    /// </summary>
    public class GameContext : Context
    {
        /// <summary>
        /// The Feature groups every system; it is built in the constructor and executed every frame
        /// by OnUpdate.
        /// </summary>
        EcsSystem _System = new Feature("Systems");
        private static GameContext _Instance;
        public static GameContext Instance
        {
            get
            {
                // The context is created lazily on first access, with 100 component slots, a
                // reference counter for each entity and a plain Entity factory.
                if (_Instance == null)
                {
                    _Instance = new GameContext(100, new ContextInfo("Game"),
                        //安全检查，弱指针
                        (entity) => new AutoRefCounter(entity),
                        //实体工厂
                        () => new Entity());
                }
                return _Instance;
            }
        }

        public GameObject Root;//节点

        public GameContext(int totalComponents, ContextInfo cxtInfo, Func<IEntity, IAutoRefCounter> safeCheckFactory = null, Func<IEntity> entityFactory = null) : base(totalComponents, cxtInfo, safeCheckFactory, entityFactory)
        {
            // Fifteen systems are registered on the context in one chain and initialized straight
            // away, so all of them exist before the first OnUpdate.
            _System.Add(new ConfigSystem(), this).Add(new NetSystem(), this).Add(new ResourceSystem(), this).Add(new InputSystem(), this).Add(new CampSystem(), this)
                .Add(new AiSystem(), this).Add(new SensorSystem(), this).Add(new MovementSystem(), this).Add(new WeaponSystem(), this).Add(new CollisionSystem(), this)
                .Add(new HealthSystem(), this).Add(new DestroySystem(), this).Add(new CameraSystem(), this).Add(new RenderSystem(), this).Add(new PanelSystem(), this);
            _System.Initialize();
        }


        /// <summary>
        /// This does nothing, because the systems were already initialized in the constructor.
        /// </summary>
        public void Initialize()
        {
        }


        public void OnUpdate()
        {
            _System.Execute();
        }
    }
}
