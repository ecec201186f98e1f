/*
 * Composite system that sorts each added child into per-phase lists according to the interfaces it
 * implements. Each phase then runs over its own list in insertion order. Add hands the composite's
 * Feature and a context to the child before registering it, so Feature must be set before children
 * are added. Activation, deactivation and clearing of reactive systems recurse only through the
 * execute list, which every nested EcsSystem joins.
 */
using System.Collections.Generic;

namespace GameMain.ECS
{
    public class EcsSystem : ISystem, IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem
    {
        #region Field

        private IFeature _Feature = null;
        
        protected readonly List<IInitializeSystem> _InitializeSystems;
        protected readonly List<IExecuteSystem> _ExecuteSystems;
        protected readonly List<ICleanupSystem> _CleanupSystems;
        protected readonly List<ITearDownSystem> _TearDownSystems;

        /// <summary>
        /// Only InitContext sets this field; Add gives each child the context argument instead and
        /// leaves this one untouched.
        /// </summary>
        protected IContext _Context = null;

        #endregion

        #region Property
        public IFeature Feature
        {
            get { return _Feature; }
            set { _Feature = value; }
        }
        #endregion

        #region Initializer
        public EcsSystem()
        {
            _InitializeSystems = new List<IInitializeSystem>();
            _ExecuteSystems = new List<IExecuteSystem>();
            _CleanupSystems = new List<ICleanupSystem>();
            _TearDownSystems = new List<ITearDownSystem>();
        }
        #endregion
        
        public virtual void InitContext(IContext context) { _Context = context; }

        public virtual EcsSystem Add(ISystem sys,IContext context)
        {
            // Feature is copied at add time, so assigning this composite's Feature later does not
            // reach children already added.
            sys.Feature = _Feature;
            sys.InitContext(context);
            
            // One system can join several lists. A nested EcsSystem always joins all four, since
            // EcsSystem implements every phase interface.
            IInitializeSystem initialize = sys as IInitializeSystem;
            if (null != initialize) { _InitializeSystems.Add(initialize); }

            IExecuteSystem execute = sys as IExecuteSystem;
            if (null != execute) { _ExecuteSystems.Add(execute); }
            
            ICleanupSystem cleanup = sys as ICleanupSystem;
            if (null != cleanup) { _CleanupSystems.Add(cleanup); }

            ITearDownSystem tearDown = sys as ITearDownSystem;
            if (null != tearDown) { _TearDownSystems.Add(tearDown); }

            // Returning this allows chaining, e.g. Add(a, ctx).Add(b, ctx).
            return this;
        }
        
        public virtual void Initialize()
        {
            for (int i = 0; i < _InitializeSystems.Count; i++)
            {
                _InitializeSystems[i].Initialize();
            }
        }

        public virtual void Execute()
        {
            for (int i = 0; i < _ExecuteSystems.Count; i++)
            {
                _ExecuteSystems[i].Execute();
            }
        }

        public virtual void Cleanup()
        {
            for (int i = 0; i < _CleanupSystems.Count; i++)
            {
                _CleanupSystems[i].Cleanup();
            }
        }
        
        public virtual void TearDown()
        {
            for (int i = 0; i < _TearDownSystems.Count; i++)
            {
                _TearDownSystems[i].TearDown();
            }
        }

        public void ActivateAllSystem()
        {
            // Only the execute list is walked, so a reactive system that is not an IExecuteSystem
            // is never activated here.
            for (int i = 0; i < _ExecuteSystems.Count; i++)
            {
                var sys = _ExecuteSystems[i];
                IReactiveSystem exec = sys as IReactiveSystem;
                if (null != exec)
                {
                    exec.Activate();
                }
                // A child that is both reactive and an EcsSystem is activated first, and then its
                // own children are visited.
                if(sys is EcsSystem subEcsSys) { subEcsSys.ActivateAllSystem(); }
            }
        }

        public void DeactiveAllSystems()
        {
            for (int i = 0; i < _ExecuteSystems.Count; i++)
            {
                var sys = _ExecuteSystems[i];
                IReactiveSystem exec = sys as IReactiveSystem;
                if (null != exec)
                {
                    exec.Deactivate();
                }
                if(sys is EcsSystem subEcsSys) { subEcsSys.DeactiveAllSystems(); }
            }
        }

        /// <summary>
        /// This resets reactive systems only; the phase lists keep all their entries.
        /// </summary>
        public void ClearSystem()
        {
            for (int i = 0; i < _ExecuteSystems.Count; i++)
            {
                var sys = _ExecuteSystems[i];
                IReactiveSystem exec = sys as IReactiveSystem;
                if (null != exec)
                {
                    exec.Clear();
                }
                if(sys is EcsSystem subEcsSys) { subEcsSys.ClearSystem(); }
            }
        }

    }
}
