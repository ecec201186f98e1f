/*
 * Collects entities from one or more groups, each paired by index with one event type whose event
 * the observer subscribes to. Added entities are stored by Id and retained by the observer;
 * removed ones are dropped and released. The constructor subscribes at once. Deactivate
 * unsubscribes all handlers and releases every collected entity.
 */
using System;
using System.Collections.Generic;

namespace GameMain.ECS
{
    public class GroupObserver : Node
    {
        private List<IGroup> _Groups;
        private List<GroupEventType> _EventTypes;
        /// <summary>
        /// Keyed by entity Id, so two entities that share an Id count as one.
        /// </summary>
        private Dictionary<string, IEntity> _CollectedEntites;

        private EventHandler<GroupChangedEvtArgs> _AddEntityCache;
        private EventHandler<GroupChangedEvtArgs> _RemoveEntityCache;
        private EventHandler<GroupUpdatedEvtArgs> _UpdateEntityCache;

        public GroupObserver(Group[] groups, GroupEventType[] events)
        {
            _Groups = new List<IGroup>(groups);
            _EventTypes = new List<GroupEventType>(events);
            // A count mismatch is only logged, and construction continues.
            if (groups.Length != events.Length)
            {
                Error("Unbalanced count with groups (" + groups.Length + ") and event types (" + events.Length + ")");
            }
            _CollectedEntites = new Dictionary<string, IEntity>();

            _AddEntityCache = (object sender, GroupChangedEvtArgs args) =>
            {
                if (!_CollectedEntites.ContainsKey(args.Entity.Id))
                {
                    // Retain returns the entity itself, and that is what gets stored. An entity
                    // that is already collected is not retained again.
                    _CollectedEntites[args.Entity.Id] = args.Entity.Retain(this);
                }
            };
            _RemoveEntityCache = (object sender, GroupChangedEvtArgs args) =>
            {
                if (_CollectedEntites.ContainsKey(args.Entity.Id))
                {
                    _CollectedEntites.Remove(args.Entity.Id);
                    args.Entity.Release(this);
                }
            };
            // Update events are subscribed, but they do nothing to the collection.
            _UpdateEntityCache = (object sender, GroupUpdatedEvtArgs args) =>
            {

            };

            Activate();
        }
        public void Activate()
        {
            for (int i = 0, iCnt = _Groups.Count; i < iCnt; ++i)
            {

                IGroup g = _Groups[i];
                GroupEventType et = _EventTypes[i];

                // Unsubscribing first means that calling Activate again never leaves a handler
                // subscribed twice on the same group.
                if (et == GroupEventType.OnEntityAdded)
                {
                    g.OnEntityAdded -= _AddEntityCache;               // Always remove before register.
                    g.OnEntityAdded += _AddEntityCache;
                }
                else if (et == GroupEventType.OnEntityRemoved)
                {
                    g.OnEntityRemoved -= _RemoveEntityCache;
                    g.OnEntityRemoved += _RemoveEntityCache;
                }
                else if (et == GroupEventType.OnEntityUpdated)
                {
                    g.OnEntityUpdated -= _UpdateEntityCache;
                    g.OnEntityUpdated += _UpdateEntityCache;
                }
                else Warn("group eventType not pair logic, eventType:{0}", et);
            }
        }
        public void Deactivate()
        {
            for (int i = 0, iCnt = _Groups.Count; i < iCnt; ++i)
            {
                IGroup g = _Groups[i];
                // All three handlers are removed whatever event type was paired with the group;
                // removing a delegate that was never added changes nothing.
                g.OnEntityAdded -= _AddEntityCache;
                g.OnEntityRemoved -= _RemoveEntityCache;
                g.OnEntityUpdated -= _UpdateEntityCache;
                ClearCollecetedEntities();
            }
        }
        public void ClearCollecetedEntities()
        {
            foreach (var e in _CollectedEntites.Values)
            {
                e.Release(this);
            }
            // A fresh dictionary replaces the old one after each entity in it has been released
            // once.
            _CollectedEntites = new Dictionary<string, IEntity>();
        }
    }

}
