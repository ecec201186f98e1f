/*
 * Holds the entities that currently satisfy one matcher, retaining each entity while it is a
 * member and releasing it when it leaves. HandleEntity and HandleEntitySilently re-test an entity
 * and then add or remove it. The first of these raises OnEntityAdded or OnEntityRemoved only when
 * membership actually changed. UpdateEntity notifies about a member whose component was replaced.
 * Reads go through two lazily built caches, and every membership change resets both.
 */
using System;
using System.Collections.Generic;

namespace GameMain.ECS
{
    public class Group : IGroup
    {
        /// <summary>
        /// Array snapshot of the set. Callers get the same array until a membership change forces a
        /// rebuild.
        /// </summary>
        private IEntity[] _EntitesCache = null;
        private IEntity _EntityOneCache = null;

        private HashSet<IEntity> _Entities = null;
        public int Count { get { return _Entities.Count; } }

        private IMatcher _Matcher = null;

        private EventHandler<GroupChangedEvtArgs> _OnEntityAdded;
        private EventHandler<GroupChangedEvtArgs> _OnEntityRemoved;
        private EventHandler<GroupUpdatedEvtArgs> _OnEntityUpdated;

        public Group(IMatcher matcher)
        {
            _Entities = new HashSet<IEntity>();
            // Each event starts with an empty handler and stays non-null until
            // RemoveAllEventHandlers clears it.
            _OnEntityAdded = delegate (object sender, GroupChangedEvtArgs args) { };
            _OnEntityRemoved = delegate (object sender, GroupChangedEvtArgs args) { };
            _OnEntityUpdated = delegate (object sender, GroupUpdatedEvtArgs args) { };
            _Matcher = matcher;
        }

        #region IGroup Event.
        public event EventHandler<GroupChangedEvtArgs> OnEntityAdded
        {
            add { _OnEntityAdded += value; }
            remove { _OnEntityAdded -= value; }
        }
        public event EventHandler<GroupChangedEvtArgs> OnEntityRemoved
        {
            add { _OnEntityRemoved += value; }
            remove { _OnEntityRemoved -= value; }
        }
        public event EventHandler<GroupUpdatedEvtArgs> OnEntityUpdated
        {
            add { _OnEntityUpdated += value; }
            remove { _OnEntityUpdated -= value; }
        }
        #endregion

        public GroupObserver CreateObserver(GroupEventType eventType)
        {
            // The enum's default value is replaced by OnEntityAdded, so a default argument
            // observes additions.
            if (eventType == default(GroupEventType))
            {
                eventType = GroupEventType.OnEntityAdded;
            }

            return new GroupObserver(new Group[1] { this }, new GroupEventType[1] { eventType });

        }
        public IEntity[] GetEntities()
        {
            if (_EntitesCache == null)
            {
                // The array follows HashSet enumeration order, which does not promise insertion
                // order.
                List<IEntity> eList = new List<IEntity>(_Entities);
                _EntitesCache = eList.ToArray();
            }
            return _EntitesCache;
        }
        public IEntity GetFirstEntity()
        {
            if (_EntityOneCache == null)
            {
                int eCnt = _Entities.Count;
                // Only a group of exactly one entity has a first entity. Zero returns null; two or
                // more logs an exception through ECSLog and, if that call returns, yields the
                // still-null cache.
                if (eCnt == 1)
                {
                    HashSet<IEntity>.Enumerator it = _Entities.GetEnumerator();
                    it.MoveNext();
                    _EntityOneCache = it.Current;
                }
                else if (eCnt == 0)
                {
                    return null;
                }
                else
                {
                    ECSLog.Inst.Exception("Group GetFirstEntity() Exception");
                }
            }
            return _EntityOneCache;
        }

        //< 静默处理，不引发任何事件 ，只用于GroupChanged 事件发生后，自动调整自己的成员.
        public void HandleEntitySilently(IEntity e)
        {
            // Silent handling also drops disabled entities, whereas HandleEntity tests only the
            // matcher; _AddEntitySilently refuses disabled entities in both paths.
            if (e.IsEnabled && _Matcher.Matches(e))
            {
                _AddEntitySilently(e);
                return;
            }
            _RemoveEntitySilently(e);
        }
        //< 经事件处理HandleEntity
        public void HandleEntity(IEntity e, string comType, IComponent component)
        {
            if (_Matcher.Matches(e))
            {
                _AddEntity(e, comType, component);
                return;
            }
            _RemoveEntity(e, comType, component);
        }
        public void UpdateEntity(IEntity e, string comType, IComponent previousComponent, IComponent newComponent)
        {
            // Only members are notified. Handlers see the new component as an add, then the
            // previous one as a remove, then an update that carries both.
            if (_Entities.Contains(e))
            {
                if (_OnEntityAdded != null) _OnEntityAdded(this, GroupChangedEvtArgs.Create(this, e, comType, newComponent));
                if (_OnEntityRemoved != null) _OnEntityRemoved(this, GroupChangedEvtArgs.Create(this, e, comType, previousComponent));
                if (_OnEntityUpdated != null) _OnEntityUpdated(this, GroupUpdatedEvtArgs.Create(this, e, comType, previousComponent, newComponent));
            }
        }
        public void RemoveAllEventHandlers()
        {
            _OnEntityAdded = null;
            _OnEntityRemoved = null;
            _OnEntityUpdated = null;
        }

        #region Private
        private bool _AddEntitySilently(IEntity e)
        {
            // HashSet.Add returns false for an existing member, so an entity is retained only once
            // per group however often it is handled.
            if (e.IsEnabled && _Entities.Add(e))
            {
                _EntitesCache = null;
                _EntityOneCache = null;
                e.Retain(this);
                return true;
            }
            return false;
        }
        private bool _RemoveEntitySilently(IEntity e)
        {
            if (_Entities.Remove(e))
            {
                _EntitesCache = null;
                _EntityOneCache = null;
                // Releasing can bring the entity's count to zero, which raises its
                // OnEntityReleased from inside this call.
                e.Release(this);
                return true;
            }
            return false;
        }
        private void _AddEntity(IEntity e, string comType, IComponent component)
        {
            if (_AddEntitySilently(e))
            {
                // Handlers run after the set and caches have changed, so a GetEntities call from a
                // handler sees the new membership.
                if (_OnEntityAdded != null) _OnEntityAdded(this, GroupChangedEvtArgs.Create(this, e, comType, component));
            }
        }
        private void _RemoveEntity(IEntity e, string comType, IComponent component)
        {
            if (_RemoveEntitySilently(e))
            {
                if (_OnEntityRemoved != null) _OnEntityRemoved(this, GroupChangedEvtArgs.Create(this, e, comType, component));
            }
        }
        #endregion
    }
}
