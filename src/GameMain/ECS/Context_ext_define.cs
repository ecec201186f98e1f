/*
 * Declares the rest of Context's state: the info and factories set by the constructor, the backing
 * delegates of its four public events, the three per-entity handlers and two caches.
 */
using System;
using System.Collections.Generic;
using XLua;

namespace GameMain.ECS
{
    public partial class Context
    {
        protected ContextInfo _CxtInfo;
        protected Func<IEntity, IAutoRefCounter> _SafeCheckFactory;
        protected Func<IEntity> _EntityFactory;

        EventHandler<CtxEntityChangedEvtArgs> _OnEntityCreated;
        EventHandler<CtxEntityChangedEvtArgs> _OnEntityWillDestroyed;
        EventHandler<CtxEntityChangedEvtArgs> _OnEntityDestroyed;
        EventHandler<CtxGroupChangedEvtArgs> _OnGroupCreated;

        protected Dictionary<string, System.Collections.Generic.List<IGroup>> _GroupsForIndex;
        readonly EventHandler<EntityChangedEvtArgs> _CacheEntityChanged;
        readonly EventHandler<EntityReleasedEvtArgs> _CacheEntityReleased;
        readonly EventHandler<EntityReleasedEvtArgs> _CacheEntityDestroy;

        /// <summary>
        /// Null means stale; GetEntities rebuilds it from _Entities on its next call.
        /// </summary>
        IEntity[] _EntitiesCache;

        // for-lp cache --------------------
        int _I;
        /// <summary>
        /// These counters are fields, so every loop in Context that uses them shares them. A loop
        /// whose body calls into another such loop has its position overwritten.
        /// </summary>
        int _C;
        // ---------------------------------
    }
}
