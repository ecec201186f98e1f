/*
 * Owns a set of entities and manages their whole life: creating them or reusing them, keeping
 * groups in step with component changes, and destroying them. It also keeps any entity that is
 * still held elsewhere until that entity is released. The constructor builds three handlers, and
 * CreateEntity attaches them to each entity. Component events then flow through _GroupsForIndex to
 * the groups. Destroy events remove the entity and send it either to the reuse stack or to the
 * retained list. The context also holds a store of named properties, which can be persisted, and a
 * table of named methods, both under its runtime type name.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Assertions;

namespace GameMain.ECS
{
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public partial class Context : IContext, ICommonVarMethod
    {
        IVariableContainer _PropertyContainer;
        IMethodContainer _EventContainer;
        int _TotalComponents;
        int _CreationIndex;

        public event EventHandler<CtxEntityChangedEvtArgs> OnEntityCreated
        {
            add
            {
                _OnEntityCreated += value;
            }
            remove
            {
                _OnEntityCreated -= value;
            }
        }

        public event EventHandler<CtxEntityChangedEvtArgs> OnEntityWillDestroyed
        {
            add
            {
                _OnEntityWillDestroyed += value;
            }
            remove
            {
                _OnEntityWillDestroyed -= value;
            }
        }

        public event EventHandler<CtxEntityChangedEvtArgs> OnEntityDestroyed
        {
            add
            {
                _OnEntityDestroyed += value;
            }
            remove
            {
                _OnEntityDestroyed -= value;
            }
        }
        public event EventHandler<CtxGroupChangedEvtArgs> OnGroupCreated
        {
            add
            {
                _OnGroupCreated += value;
            }

            remove
            {
                _OnGroupCreated -= value;
            }
        }

        public int TotalComponents { get { return _TotalComponents; } }
        /// <summary>
        /// Counts live entities only; entities waiting on the reuse stack or the retained list are
        /// not included.
        /// </summary>
        public int Count { get { return _Entities.Count; } }

        readonly List<IEntity> _Entities = new List<IEntity>();
        /// <summary>
        /// Entities that are fully destroyed and released; CreateEntity pops from here before it
        /// asks the factory for a new one.
        /// </summary>
        readonly Stack<IEntity> _ReusableEntities = new Stack<IEntity>();
        /// <summary>
        /// Entities that are destroyed but still held by another owner. They stay here until their
        /// released event moves them onto the reuse stack.
        /// </summary>
        readonly List<IEntity> _RetainedEntities = new List<IEntity>();
        /// <summary>
        /// One group per matcher, keyed by the matcher's own equality, so equal matchers share a
        /// single group.
        /// </summary>
        readonly Dictionary<IMatcher, IGroup> _Groups = new Dictionary<IMatcher, IGroup>();

        public Context(int totalComponents, ContextInfo cxtInfo, Func<IEntity, IAutoRefCounter> safeCheckFactory, Func<IEntity> entityFactory)
        {
            // Both containers use the runtime type's full name as their module, and a persisted
            // variable is stored under "<module>.<vId>". For a plain Context, property "hp" is
            // stored as "GameMain.ECS.Context.hp"; a derived context gets its own names.
            _PropertyContainer = new VariableContainer(this.GetType().FullName);
            _EventContainer = new MethodContainer(this.GetType().FullName);

            _TotalComponents = totalComponents;

            if (cxtInfo != null)
            {
                _CxtInfo = cxtInfo;                
            }
            else
            {
                _CxtInfo = ContextInfo.CreateDefaultOne(_TotalComponents);
            }

            // When no factory is given, Entity and AutoRefCounter are used, so passing null for
            // either argument is allowed.
            _SafeCheckFactory = safeCheckFactory ?? ((IEntity entity) => {
                return new AutoRefCounter(entity);
            });

            _EntityFactory = entityFactory ?? (() => { return new Entity(); });

            _GroupsForIndex = new Dictionary<string, List<IGroup>>(totalComponents);

            // Routes a component add or remove to only the groups registered for that component's
            // ComType key, as filled by GetGroup. A change to a component type that no group asked
            // for is ignored.
            _CacheEntityChanged = (object sender, EntityChangedEvtArgs args) => {                
                if (_GroupsForIndex.ContainsKey(args.ComType))
                {
                    var groups = _GroupsForIndex[args.ComType];
                    if (groups != null)
                    {
                        for (_I = 0, _C = groups.Count; _I < _C; _I++)
                        {
                            groups[_I].HandleEntity(args.Entity, args.ComType, args.Component);
                        }
                    }
                }
            };


            // Runs when a retained entity is finally released. An entity that is still enabled is
            // only logged and stays in the retained list. Otherwise it leaves that list and goes
            // onto the reuse stack.
            _CacheEntityReleased = (object sender, EntityReleasedEvtArgs args) => {
                if (args.Entity.IsEnabled)
                {
                    ECSLog.Inst.Log("can not release entity, Id={0}", args.Entity.Id);
                    return;
                }

                args.Entity.ClearEvtOnEntityReleased();
                _RetainedEntities.Remove(args.Entity);
                _ReusableEntities.Push(args.Entity);
            };


            // The order matters here. The entity leaves the entity list and every group before the
            // listeners run, so "will destroyed" listeners already see it gone from the context.
            // Those listeners still run before InternalDestroy, and "destroyed" listeners run
            // after it.
            _CacheEntityDestroy = (object sender, EntityReleasedEvtArgs args) => {
                _Entities.Remove(args.Entity);
                foreach (var g in _Groups.Values) g.HandleEntitySilently(args.Entity);
                _EntitiesCache = null;

                if (_OnEntityWillDestroyed != null)
                {
                    var evt = CtxEntityChangedEvtArgs.Create(this, args.Entity);
                    _OnEntityWillDestroyed(this, evt);
                }

                args.Entity.InternalDestroy();

                if (_OnEntityDestroyed != null)
                {
                    var evt = CtxEntityChangedEvtArgs.Create(this, args.Entity);
                    _OnEntityDestroyed(this, evt);
                }

                // A reference count of 1 means only this context still holds the entity, so it can
                // be reused at once. Otherwise another owner still holds it, and it waits in the
                // retained list.
                if (args.Entity.RefCount == 1)
                {
                    // The released handler is detached before Release, so that it cannot push the
                    // same entity onto the reuse stack a second time if Release raises that event.
                    args.Entity.OnEntityReleased -= _CacheEntityReleased;
                    _ReusableEntities.Push(args.Entity);
                    args.Entity.Release(this);
                    args.Entity.ClearEvtOnEntityReleased();
                }
                else
                {
                    _RetainedEntities.Add(args.Entity);
                    args.Entity.Release(this);
                }
            };
        }

        /// <summary>
        /// A null gameObject gets a fresh GameObject, so every entity has one. Creation indices
        /// start at 0 and grow by one per call, including reused entities, so an index is not tied
        /// to one entity object.
        /// </summary>
        public IEntity CreateEntity(UnityEngine.GameObject gameObject = null)
        {
            IEntity entity;

            if (_ReusableEntities.Count > 0)
            {
                entity = _ReusableEntities.Pop();
                // A reused entity is reactivated before Initialize gives it its new index and
                // reference counter.
                entity.Reactivate();
            }
            else
            {
                entity = _EntityFactory();
            }

            entity.GameObject = gameObject ?? new UnityEngine.GameObject();
            entity.Initialize(_CreationIndex++, _TotalComponents, _SafeCheckFactory(entity));
            _Entities.Add(entity);
            // The context holds one reference on each entity; the destroy handler checks for this
            // count of 1.
            entity.Retain(this);

            _EntitiesCache = null;

            // Each handler is removed before it is added, so a reused entity that still carries
            // the handlers from its last life does not get them twice.
            entity.OnComponentAdded -= _CacheEntityChanged;
            entity.OnComponentAdded += _CacheEntityChanged;
            entity.OnComponentRemoved -= _CacheEntityChanged;
            entity.OnComponentRemoved += _CacheEntityChanged;
            entity.OnEntityReleased -= _CacheEntityReleased;
            entity.OnEntityReleased += _CacheEntityReleased;
            entity.OnEntityDestroy -= _CacheEntityDestroy;
            entity.OnEntityDestroy += _CacheEntityDestroy;

            if (_OnEntityCreated != null)
            {
                var evt = CtxEntityChangedEvtArgs.Create(this, entity);
                _OnEntityCreated(this, evt);
            }

            return entity;
        }

        /// <summary>
        /// A linear search over the live list; it does not find reused or retained entities.
        /// </summary>
        public bool IsHasEntity(IEntity e)
        {
            return _Entities.Contains(e);
        }

        /// <summary>
        /// The loop walks the cached snapshot, so the destroy handler can change _Entities and
        /// clear the cache without disturbing the loop. Afterwards, any entity still held elsewhere
        /// is reported as an error.
        /// </summary>
        public void DestroyAllEntities()
        {
            var entities = GetEntities();
            for (_I = 0, _C = entities.Length; _I < _C; _I++)
            {
                entities[_I].Destory();
            }

            if (_RetainedEntities.Count != 0)
            {
                ECSLog.Inst.Error("Context still Has Retained Entities");
            }
        }

        /// <summary>
        /// Returns a shared array that is rebuilt only after a create or a destroy has cleared it.
        /// Callers get the same instance, so changing it changes what everyone else sees.
        /// </summary>
        public IEntity[] GetEntities()
        {
            if (_EntitiesCache == null)
            {
                _EntitiesCache = new IEntity[_Entities.Count];
                _Entities.CopyTo(_EntitiesCache);
            }

            return _EntitiesCache;
        }

        /// <summary>
        /// A new group is first filled with the existing entities, without raising its events. It
        /// is then listed under each component index of its matcher, so that later changes reach it
        /// through _CacheEntityChanged. The created event fires only the first time a matcher is
        /// seen.
        /// </summary>
        public IGroup GetGroup(IMatcher matcher)
        {
            IGroup group;

            if (!_Groups.TryGetValue(matcher, out group))
            {
                group = new Group(matcher);

                //add exist  components to Group
                var entities = GetEntities();
                for (_I = 0, _C = entities.Length; _I < _C; _I++)
                {
                    group.HandleEntitySilently(entities[_I]);
                }

                _Groups.Add(matcher, group);

                for (_I = 0, _C = matcher.Indices.Length; _I < _C; _I++)
                {
                    var index = matcher.Indices[_I];
                    if (!_GroupsForIndex.ContainsKey(index))
                    {
                        _GroupsForIndex[index] = new List<IGroup>();
                    }

                    _GroupsForIndex[index].Add(group);
                }

                if (_OnGroupCreated != null)
                {
                    var evt = CtxGroupChangedEvtArgs.Create(this, group);
                    _OnGroupCreated(this, evt);
                }
            }

            return group;
        }

        public void ClearComponentPool(int index) { }

        public void ClearComponenPools() { }

        /// <summary>
        /// Only destroys entities; properties, methods, groups and event subscribers all stay.
        /// </summary>
        public void Reset()
        {
            DestroyAllEntities();
        }

        /// <summary>
        /// Only variables that are marked for storage load a stored value; every other variable is
        /// left unchanged.
        /// </summary>
        public void Restore()
        {
            // read all property from local data
            _PropertyContainer.ReadFromLocalStorage();
        }

        /// <summary>
        /// Clears only the context's own four events; the handlers attached to each entity stay in
        /// place.
        /// </summary>
        public void RemoveAllEventHandler()
        {
            _OnEntityCreated = null;
            _OnEntityDestroyed = null;
            _OnEntityWillDestroyed = null;
            _OnGroupCreated = null;
        }

        public IMethod DeclareMethod(string mId, MethodHandler m)
        {
            return _EventContainer.DeclareMethod(mId, m);
        }

        public bool IsHasMethod(string mId)
        {
            return _EventContainer.GetMethod(mId) != null;
        }

        public IMethod GetMethod(string mId)
        {
            return _EventContainer.GetMethod(mId);
        }

        public void UndeclareMehtod(string mId, MethodHandler m)
        {
            _EventContainer.UndeclareMethod(mId, m);
        }

        public IMethod AttachMethod(string mId, MethodHandler m)
        {
            return _EventContainer.AttachMethod(mId, m);
        }

        public T CallT<T>(string mId, params object[] arguments)
        {
            return _EventContainer.CallT<T>(mId, arguments);
        }

        /// <summary>
        /// A missing method is logged but not treated as fatal; the container then returns null.
        /// </summary>
        public object Call(string mId, params object[] arguments)
        {
            if (!IsHasMethod(mId))
            {
                ECSLog.Inst.Error("Class={0}'s Method={1} is not exist", this.GetType().FullName, mId);
            }

            return _EventContainer.Call(mId, arguments);
        }

        /// <summary>
        /// Modifies the property if it exists, which raises change handlers and may persist the
        /// value. Otherwise it declares the property with this initial value and raises no
        /// handlers.
        /// </summary>
        public IVariable AttatchP(string vId, object value)
        {
            if (_PropertyContainer.IsHasVariable(vId))
            {
                return SP(vId, value);
            }

            return AP(vId, value);
        }

        public bool IsHasProperty(string vId)
        {
            return _PropertyContainer.IsHasVariable(vId);
        }

        public IVariable AP(string vId, object value)
        {
            return _PropertyContainer.DeclareVariable(vId, value);
        }

        public IVariable SP(string vId, object value)
        {
            return _PropertyContainer.ModifyVariable(vId, value);
        }

        public IVariable GP(string vId)
        {
            return _PropertyContainer.GetVariable(vId);
        }

        public object GetPropertyValue(string vId, object defaultValue)
        {
            return _PropertyContainer.GetValue(vId, defaultValue);
        }

        public T GetValueT<T>(string vId, T defaultValue)
        {
            return _PropertyContainer.GetValueT<T>(vId, defaultValue);
        }

        public object GetValue(string vId, object defaultValue)
        {
            return _PropertyContainer.GetValue(vId, defaultValue);
        }

        /// <summary>
        /// Only updates a property that is already declared; an unknown vId is logged and nothing
        /// is created.
        /// </summary>
        public void SetPropertyValue<T>(string vId, T value)
        {
            _PropertyContainer.SetValueT<T>(vId, value);
        }

        public void SetValueT<T>(string vId, T value)
        {
            _PropertyContainer.SetValueT<T>(vId, value);
        }

        public void BindProperty(string vId, VariableOnValueChanged evt)
        {
            _PropertyContainer.Bind(vId, evt);
        }

        public void UnbindProperty(string vId, VariableOnValueChanged evt)
        {
            _PropertyContainer.Unbind(vId, evt);
        }
    }
}
