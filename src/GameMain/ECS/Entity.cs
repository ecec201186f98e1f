/*
 * Wraps one Unity GameObject as an ECS entity: its components are the Unity components on that
 * GameObject, looked up by type name string. Adding or removing a component that implements
 * IComponent raises OnComponentAdded or OnComponentRemoved for the owning context. A reference
 * counter records which owners hold the entity, and the last Release raises OnEntityReleased.
 * Initialize must run before RefCount, Retain or Release are used, and the GameObject must be set
 * before Load or any component call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using XLua;

namespace GameMain.ECS
{
    /// <summary>
    /// Marked so that XLua generates bindings that let Lua scripts call this class.
    /// </summary>
    [LuaCallCSharp]
    public class Entity : IEntity
    {
        /// <summary>
        /// Every component query, add and removal goes through this GameObject, so it has to be
        /// assigned first.
        /// </summary>
        private GameObject _Go = null;
        public GameObject GameObject
        {
            get { return _Go; }
            set { _Go = value; }
        }

        /// <summary>Represents a unique instance identifier.</summary>
        private int InstId;
        /// <summary>Represents a unique string identifier.</summary>
        public string Id { get; set; }

        /// <summary>Represents the validity of this entity.</summary>
        private bool _IsEnabled = true;
        /// <summary>Represents the validity of this entity.</summary>
        public bool IsEnabled { get { return _IsEnabled; } }

        /// <summary>Represents a local reference count system.</summary>
        private IAutoRefCounter _RefCounter;
        /// <summary>Returns the number of references held by local object instances. Can be used to indirectly check if an object is still being used.</summary>
        public int RefCount { get { return _RefCounter.Count; } }
        /// <summary>Returns the reference count system instance.</summary>
        public IAutoRefCounter RefCounter { get { return _RefCounter; } }


        #region IEntity Event.
        private EventHandler<EntityChangedEvtArgs> _OnComponentAdded = null;
        private EventHandler<EntityChangedEvtArgs> _OnComponentRemoved = null;
        private EventHandler<EntityReleasedEvtArgs> _OnEntityReleased = null;
        private EventHandler<EntityReleasedEvtArgs> _OnEntityDestroy = null;

        public event EventHandler<EntityReleasedEvtArgs> OnEntityReleased
        {
            add { _OnEntityReleased += value; }
            remove { _OnEntityReleased -= value; }
        }
        public event EventHandler<EntityReleasedEvtArgs> OnEntityDestroy
        {
            add { _OnEntityDestroy += value; }
            remove { _OnEntityDestroy -= value; }
        }

        public event EventHandler<EntityChangedEvtArgs> OnComponentAdded
        {
            add { _OnComponentAdded += value; }
            remove { _OnComponentAdded -= value; }
        }
        public event EventHandler<EntityChangedEvtArgs> OnComponentRemoved
        {
            add { _OnComponentRemoved += value; }
            remove { _OnComponentRemoved -= value; }
        }
        #endregion

        #region private functions.
        public Entity()
        {
            _OnEntityReleased = null;
            _OnComponentAdded = null;
            _OnComponentRemoved = null;
        }
        #endregion

        #region IEntity Impl.
        public void Initialize(int creationIndex, int totalComponents, IAutoRefCounter arc)
        {
            // InstId and Id both come from the creation index; for example, index 7 gives InstId 7
            // and Id "7".
            InstId = creationIndex;
            Id = creationIndex.ToString();
            // When no counter is passed in, a new AutoRefCounter is made for this entity.
            _RefCounter = arc ?? new AutoRefCounter(this);
        }
        public void Load()
        {
            // Load reaches only components that derive from EntityComponent, in the order
            // GetComponents returns them.
            foreach (EntityComponent ec in _Go.GetComponents<EntityComponent>())
            {
                ec.Load();
            }
        }

        public bool IsHasComponent(string comType)
        {
            // The lookup uses Unity's GetComponent(string), which takes the type name as text.
            return _Go.GetComponent(comType) != null;
        }

        public bool IsHasComponents(string[] indices)
        {
            // Gathers the full type name of every Component on the GameObject, then requires each
            // requested name to be among them. An empty array returns true.
            List<string> typeNames = new List<Component>(_Go.GetComponents(typeof(Component)))
                .ConvertAll<string>((c) => { return c.GetType().FullName; });

            for (int i = 0, iCnt = indices.Length; i < iCnt; ++i)
            {
                if (!typeNames.Contains(indices[i]))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Uses the same full-name list as IsHasComponents, but returns on the first match. An
        /// empty array returns false.
        /// </summary>
        public bool IsHasAnyComponent(string[] indices)
        {
            List<Component> comList = new List<Component>();
            _Go.GetComponents(comList);
            List<string> typeNames = comList.ConvertAll<string>((c) => { return c.GetType().FullName; });
            for (int i = 0, iCnt = indices.Length; i < iCnt; ++i)
            {
                if (typeNames.Contains(indices[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null and logs an error when the entity is disabled, the GameObject is missing,
        /// or a component with that full type name is already present.
        /// </summary>
        public object AddComponent(Type comType)
        {
            if (!IsEnabled)
            {
                ECSLog.Inst.Error("component's enabled is false");
                return null;
            }
            if (_Go == null)
            {
                ECSLog.Inst.Error("component's GameObject is null");
                return null;
            }
            if (IsHasComponent(comType.FullName))
            {
                ECSLog.Inst.Error("component is already exist, type:{0}", comType.FullName);
                return null;
            }
            // Only IComponent implementations are initialized with this entity and raise
            // OnComponentAdded. They read local storage, after initialization, only if they also
            // implement IStorage. A plain Unity component is added and returned with no event.
            Component com = _Go.AddComponent(comType);// new object
            if (com is IComponent)
            {
                IComponent eCom = com as IComponent;
                eCom.Initialize(this);
                if (com is IStorage)
                {
                    eCom.ReadFromLocalStorage();
                }
                if (_OnComponentAdded != null)
                {
                    _OnComponentAdded(this, EntityChangedEvtArgs.Create(this, comType.FullName, eCom));
                }
            }
            return com;
        }
        public T AddComponent<T>() where T : Component
        {
            // Returns null both when the add was refused and when the added component is not a T.
            return AddComponent(typeof(T)) as T;
        }
        public object GetComponent(string comType)
        {
            // A missing component logs a warning rather than an error and returns null.
            if (!IsHasComponent(comType))
            {
                ECSLog.Inst.Warn("Cann not get component type:{0}", comType);
                return null;
            }
            return _Go.GetComponent(comType);
        }
        public void RemoveComponent(string comType)
        {
            // A disabled entity ignores removal without logging, unlike AddComponent.
            if (!IsEnabled)
            {
                return;
            }
            if (!IsHasComponent(comType))
            {
                ECSLog.Inst.Error("component type is not exist, type:{0}", comType);
                return;
            }

            // The component is destroyed at once, so the groups re-check the entity without it;
            // handlers still get the removed instance.
            Component com = _Go.GetComponent(comType);
            UnityEngine.Object.DestroyImmediate(com);
            if (_OnComponentRemoved != null)
            {
                // com as IComponent is null when the removed component was a plain Unity
                // component.
                _OnComponentRemoved(this, EntityChangedEvtArgs.Create(this, comType, com as IComponent));
            }
        }

        /// <summary>
        /// This keeps the OnEntityReleased and OnEntityDestroy subscribers. Only the add and remove
        /// handlers are dropped; then OnEntityDestroy is raised, so the owning context lets go.
        /// </summary>
        public void Destory()
        {
            _OnComponentAdded = null;
            _OnComponentRemoved = null;
            // Once the flag is cleared, AddComponent and RemoveComponent refuse to act until
            // Reactivate sets it back.
            _IsEnabled = false;
            if (_OnEntityDestroy != null) _OnEntityDestroy(this, EntityReleasedEvtArgs.Create(this));
        }

        public void ClearEvtOnEntityReleased()
        {
            // After this, a Release that brings the count to zero raises nothing.
            _OnEntityReleased = null;
        }
        /// <summary>
        /// Works like Destory but raises no event, and it also drops the OnEntityDestroy
        /// subscribers. OnEntityReleased subscribers are kept.
        /// </summary>
        public void InternalDestroy()
        {
            _IsEnabled = false;
            _OnComponentAdded = null;
            _OnComponentRemoved = null;
            _OnEntityDestroy = null;
        }
        public void Reactivate()
        {
            // Only the flag is restored; handlers cleared by Destory or InternalDestroy must be
            // subscribed again.
            _IsEnabled = true;
        }


        public IEntity Retain(object owner)
        {
            // Returns this so the call can be chained; GroupObserver stores this return value
            // directly.
            _RefCounter.Retain(owner);
            return this;
        }
        public void Release(object owner)
        {
            _RefCounter.Release(owner);
            // The event fires on each Release that leaves the count at zero. For example, if two
            // owners retain, the first release leaves 1 and raises nothing, and the second leaves
            // 0 and raises the event.
            if (RefCounter.Count == 0)
            {
                if (_OnEntityReleased != null) _OnEntityReleased(this, EntityReleasedEvtArgs.Create(this));
            }
        }
        #endregion
    }
}
