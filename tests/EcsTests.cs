/*
 * Exercises the ECS framework through xunit facts. Each fact either builds a fresh Context or uses
 * the shared GameContext.Instance, then asserts on entities, matchers, groups, observers, systems,
 * variables, methods, FSMs and logging. The constructor resets Host and subscribes a handler to
 * Application.logMessageReceived that records every message with its LogType in _Logs, and Dispose
 * removes it. Because xunit makes a new instance for each test, every fact inspects through Logged
 * only the messages it produced itself. The helpers N, NewContext and Make shorten component keys,
 * context creation and entity building.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameMain.ECS;
using GameMain.ECS.Common;
using Scripts;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The ECS framework (src/GameMain/ECS) through its own classes, with the game's marker
    // components (CampComponent, TerrainComponent, DestroyComponent, HudComponent) as components.
    public class EcsTests : IDisposable
    {
        /// <summary>
        /// Every captured message in arrival order, keeping only its text and type; the stack trace
        /// is dropped.
        /// </summary>
        readonly List<(string text, LogType type)> _Logs = new List<(string, LogType)>();
        /// <summary>
        /// Held in a field so that Dispose removes the very delegate instance the constructor
        /// added.
        /// </summary>
        readonly Application.LogCallback _OnLog;

        public EcsTests()
        {
            // Host is reset before log capture starts, so each test begins from Host's reset state
            // with an empty log.
            Host.Reset();
            _OnLog = (condition, stack, type) => _Logs.Add((condition, type));
            Application.logMessageReceived += _OnLog;
        }

        public void Dispose()
        {
            // Unsubscribing stops this instance's list from collecting messages logged by later
            // tests.
            Application.logMessageReceived -= _OnLog;
        }

        /// <summary>
        /// True when any captured message of exactly this LogType contains part; string.Contains is
        /// ordinal, so case matters.
        /// </summary>
        bool Logged(LogType type, string part)
        {
            return _Logs.Any(l => l.type == type && l.text.Contains(part));
        }

        /// <summary>
        /// The framework keys component types by their full type name in matchers and in component
        /// lookups, so N turns a type into that key.
        /// </summary>
        static string N<T>() { return typeof(T).FullName; }

        /// <summary>
        /// A standalone Context built with 10 and three nulls, used where the game's shared context
        /// and its systems must not interfere.
        /// </summary>
        static Context NewContext() { return new Context(10, null, null, null); }

        /// <summary>
        /// Creates an entity in ctx and adds each given type in order, failing the test if an
        /// AddComponent returns null; with no types it returns a bare entity.
        /// </summary>
        static IEntity Make(Context ctx, params Type[] coms)
        {
            IEntity e = ctx.CreateEntity();
            foreach (Type t in coms) Assert.NotNull(e.AddComponent(t));
            return e;
        }

        // ---- the game's context with its systems ----

        [Fact]
        public void GameContext_RunsItsSystems_GroupsAndSceneEvents()
        {
            // The shared game context, whose initialisation already set up its systems, their
            // groups and the scene methods this test relies on.
            GameContext ctx = GameContext.Instance;

            // CampSystem built the group for CampComponent while the context was initialised: an
            // equal matcher gets that group back without a new one being created.
            int created = 0;
            // Counts OnGroupCreated only while the two GetGroup calls run, so a count of 0 shows
            // that neither call had to create a group.
            EventHandler<CtxGroupChangedEvtArgs> onGroup = (s, a) => created++;
            ctx.OnGroupCreated += onGroup;
            IGroup camps = ctx.GetGroup(Matcher.AllOf(N<CampComponent>()));
            IGroup terrains = ctx.GetGroup(Matcher.AllOf(N<TerrainComponent>()));
            ctx.OnGroupCreated -= onGroup;
            Assert.Equal(0, created);

            var added = new List<IEntity>();
            // Records members in the order the group reports them; adding CampComponent through
            // Make must raise exactly one OnEntityAdded, carrying e.
            camps.OnEntityAdded += (s, a) => added.Add(a.Entity);
            IEntity e = Make(ctx, typeof(CampComponent));
            Assert.Equal(new[] { e }, added);
            Assert.Contains(e, camps.GetEntities());
            Assert.DoesNotContain(e, terrains.GetEntities());

            // SceneFactory (made by ResourceSystem) declared the scene events on the context.
            ctx.Call(SCENE_EVNT.OnInit);
            Assert.True(Logged(LogType.Warning, "SCENE OnInit"));
            Assert.Null(ctx.Call(SCENE_EVNT.OnResult));
            Assert.False(Logged(LogType.Error, "is not exist"));

            // One context update runs first; after Destory, e must be gone both from the camp
            // group and from the context's own entity list.
            ctx.OnUpdate();
            e.Destory();
            Assert.DoesNotContain(e, camps.GetEntities());
            Assert.DoesNotContain(e, ctx.GetEntities());
        }

        // ---- matchers, groups, observers, systems, collisions ----

        [Fact]
        public void Matcher_SelectsByAllAnyNone_AndEqualMatchersShareOneGroup()
        {
            Context ctx = NewContext();
            IEntity campTerrain = Make(ctx, typeof(CampComponent), typeof(TerrainComponent));
            IEntity campHud = Make(ctx, typeof(CampComponent), typeof(HudComponent));
            IEntity camp = Make(ctx, typeof(CampComponent));

            // m needs CampComponent, at least one of Terrain or Hud, and no Hud. campTerrain
            // passes, campHud fails NoneOf and camp fails AnyOf, while a plain AllOf of
            // CampComponent accepts camp.
            IMatcher m = Matcher.AllOf(N<CampComponent>()).AnyOf(N<TerrainComponent>(), N<HudComponent>()).NoneOf(N<HudComponent>());
            Assert.True(m.Matches(campTerrain));
            Assert.False(m.Matches(campHud));
            Assert.False(m.Matches(camp));
            Assert.True(Matcher.AllOf(N<CampComponent>()).Matches(camp));
            // Indices is the union of the names from all three steps, deduplicated and sorted
            // ordinally, so HudComponent appears once although it was given to both AnyOf and
            // NoneOf.
            Assert.Equal(new[] { N<CampComponent>(), N<HudComponent>(), N<TerrainComponent>() }.OrderBy(s => s, StringComparer.Ordinal), m.Indices);

            // Order and repetition of the names do not matter; the step they are given to does.
            IMatcher ab = Matcher.AllOf(N<CampComponent>(), N<TerrainComponent>());
            IMatcher ba = Matcher.AllOf(N<TerrainComponent>(), N<CampComponent>(), N<TerrainComponent>());
            // Equality and the hash code ignore order and duplicates within AllOf; that is what
            // lets GetGroup answer ab and ba with the same group.
            Assert.Equal(ab, ba);
            Assert.Equal(ab.GetHashCode(), ba.GetHashCode());
            // The same name given to AnyOf in one matcher and to NoneOf in the other makes the two
            // matchers unequal.
            Assert.NotEqual<object>(Matcher.AllOf(N<CampComponent>()).AnyOf(N<HudComponent>()), Matcher.AllOf(N<CampComponent>()).NoneOf(N<HudComponent>()));
            // GetGroup looks groups up by matcher equality, so ab and ba yield one instance, and
            // only campTerrain has both components.
            Assert.Same(ctx.GetGroup(ab), ctx.GetGroup(ba));
            Assert.Equal(new[] { campTerrain }, ctx.GetGroup(ab).GetEntities());

            // Matchers as arguments stand for their single index.
            Assert.Equal<object>(Matcher.AllOf(N<CampComponent>()).AnyOf(N<HudComponent>(), N<TerrainComponent>()),
                Matcher.AllOf(N<CampComponent>()).AnyOf(Matcher.AllOf(N<TerrainComponent>()), Matcher.AllOf(N<HudComponent>())));
            // A matcher passed as an argument must carry exactly one index; ab carries two, so
            // NoneOf throws a MatcherException whose message reports 'was 2'.
            var ex = Assert.Throws<MatcherException>(() => Matcher.AllOf(N<CampComponent>()).NoneOf(ab));
            Assert.Contains("was 2", ex.Message);
        }

        [Fact]
        public void Group_RaisesAddAndRemove_ForMembersOnly_AndObserverRetainsCollected()
        {
            Context ctx = NewContext();
            // g holds entities that have CampComponent and lack DestroyComponent; the handlers log
            // '+' or '-' followed by the ComType that caused the event.
            IGroup g = ctx.GetGroup(Matcher.AllOf(N<CampComponent>()).NoneOf(N<DestroyComponent>()));
            var events = new List<string>();
            g.OnEntityAdded += (s, a) => events.Add("+" + a.ComType);
            g.OnEntityRemoved += (s, a) => events.Add("-" + a.ComType);
            // The observer receives g twice, paired with one event type each, so it watches both
            // additions and removals on g; the two arrays must have equal lengths.
            var observer = new GroupObserver(new[] { (Group)g, (Group)g }, new[] { GroupEventType.OnEntityAdded, GroupEventType.OnEntityRemoved });

            IEntity e = ctx.CreateEntity();
            e.AddComponent(typeof(DestroyComponent));   // not a member: no event
            Assert.Empty(events);
            e = Make(ctx, typeof(CampComponent));
            // context, group and observer each hold it
            Assert.Equal(3, e.RefCount);
            Assert.Same(e, g.GetFirstEntity());

            // Adding the NoneOf component takes e out of g; the removal event names
            // DestroyComponent, the component that caused it. Both g and the observer release e,
            // leaving only the context's hold of 1.
            e.AddComponent(typeof(DestroyComponent));
            Assert.Equal(new[] { "+" + N<CampComponent>(), "-" + N<DestroyComponent>() }, events);
            Assert.Empty(g.GetEntities());
            Assert.Null(g.GetFirstEntity());
            Assert.Equal(1, e.RefCount);

            // Removing a component re-checks at once: the NoneOf component going brings it back,
            // the AllOf one going takes it out, each with its event and the removed instance.
            IGroup any = ctx.GetGroup(Matcher.AllOf().AnyOf(N<TerrainComponent>(), N<HudComponent>()));
            // A matcher with an empty AllOf selects on AnyOf alone: adding TerrainComponent puts e
            // in at once, and removing it empties the group again.
            e.AddComponent(typeof(TerrainComponent));
            Assert.Equal(new[] { e }, any.GetEntities());
            e.RemoveComponent(N<TerrainComponent>());
            Assert.Empty(any.GetEntities());
            // Dropping DestroyComponent restores e's membership in g and logs '+DestroyComponent',
            // since that component's change caused the addition.
            e.RemoveComponent(N<DestroyComponent>());
            Assert.Same(e, g.GetFirstEntity());
            IComponent removed = null;
            // Captures the Component of each later removal; removing CampComponent must deliver
            // the very instance that GetComponent returned just before.
            g.OnEntityRemoved += (s, a) => removed = a.Component;
            var campCom = e.GetComponent(N<CampComponent>());
            e.RemoveComponent(N<CampComponent>());
            Assert.Empty(g.GetEntities());
            Assert.Same(campCom, removed);
            Assert.Equal(new[] { "+" + N<CampComponent>(), "-" + N<DestroyComponent>(), "+" + N<DestroyComponent>(), "-" + N<CampComponent>() }, events);

            // A replaced component: the added event carries the new one, the removed the old one.
            IEntity member = Make(ctx, typeof(CampComponent));
            IComponent was = (IComponent)member.GetComponent(N<CampComponent>()), added = null;
            // now is a second CampComponent instance taken from a throwaway entity, so it can be
            // handed to UpdateEntity as the replacement.
            IComponent now = (IComponent)ctx.CreateEntity().AddComponent(typeof(CampComponent));
            g.OnEntityAdded += (s, a) => added = a.Component;
            // member keeps matching g, yet UpdateEntity raises a removal carrying was and an
            // addition carrying now.
            g.UpdateEntity(member, N<CampComponent>(), was, now);
            Assert.Same(now, added);
            Assert.Same(was, removed);

            // An observer only of additions keeps what it collected until cleared.
            observer.Deactivate();
            var keeper = ((Group)g).CreateObserver(GroupEventType.None);
            IEntity f = Make(ctx, typeof(CampComponent));
            Assert.Equal(3, f.RefCount);
            // Leaving g drops f to 2 while keeper still holds it; Deactivate releases what keeper
            // collected, leaving only the context's reference.
            f.AddComponent(typeof(DestroyComponent));
            Assert.Equal(2, f.RefCount);
            keeper.Deactivate();
            Assert.Equal(1, f.RefCount);
        }

        [Fact]
        public void CollisionPair_HandlesEveryCollidingPairOfTwoGroups()
        {
            Context ctx = NewContext();
            IEntity a1 = Make(ctx, typeof(CampComponent)), a2 = Make(ctx, typeof(CampComponent));
            IEntity b = Make(ctx, typeof(TerrainComponent));
            var handler = new Collider2(a2);
            // CheckCollisions tests every pair of one camp with one terrain, so two camps against
            // one terrain give two tests. Only the pair whose first entity is not the ghost a2 is
            // handled, in (camp, terrain) order.
            new CollisionPair(ctx.GetGroup(Matcher.AllOf(N<CampComponent>())), ctx.GetGroup(Matcher.AllOf(N<TerrainComponent>())), handler).CheckCollisions();
            Assert.Equal(2, handler.Tested);
            Assert.Equal(new[] { (a1, b) }, handler.Handled);
        }

        /// <summary>
        /// Counts CollisionExists calls and reports a collision for any pair whose first entity is
        /// not the ghost, recording handled pairs in the order they arrive.
        /// </summary>
        class Collider2 : ICollisionHandler
        {
            readonly IEntity _Ghost;
            public int Tested;
            public List<(IEntity, IEntity)> Handled = new List<(IEntity, IEntity)>();
            public Collider2(IEntity ghost) { _Ghost = ghost; }
            public bool CollisionExists(IEntity e1, IEntity e2) { Tested++; return e1 != _Ghost; }
            public void HandleCollision(IEntity a, IEntity b) { Handled.Add((a, b)); }
        }

        /// <summary>
        /// Logs its name and the phase on each lifecycle call so the order across systems can be
        /// asserted; Ctx exposes the _Context that Feature.Add assigns.
        /// </summary>
        class PhaseSystem : EcsSystem
        {
            readonly string _Name;
            readonly List<string> _Log;
            public IContext Ctx { get { return _Context; } }
            public PhaseSystem(string name, List<string> log) { _Name = name; _Log = log; }
            public override void Initialize() { _Log.Add(_Name + ".init"); }
            public override void Execute() { _Log.Add(_Name + ".exec"); }
            public override void Cleanup() { _Log.Add(_Name + ".clean"); }
            public override void TearDown() { _Log.Add(_Name + ".down"); }
        }

        [Fact]
        public void Feature_RunsEachPhaseOverItsSystemsInOrderAdded()
        {
            Context ctx = NewContext();
            var log = new List<string>();
            var feature = new Feature("F");
            var a = new PhaseSystem("a", log);
            var b = new PhaseSystem("b", log);
            // Add returns the feature itself for chaining, and it sets each system's Feature and
            // context.
            feature.Add(a, ctx).Add(b, ctx);
            Assert.Same(feature, a.Feature);
            Assert.Same(ctx, b.Ctx);

            feature.Initialize();
            feature.Execute();
            feature.Cleanup();
            feature.TearDown();
            // Each phase runs over all systems, in the order they were added, before the next
            // phase begins.
            Assert.Equal(new[] { "a.init", "b.init", "a.exec", "b.exec", "a.clean", "b.clean", "a.down", "b.down" }, log);
        }

        // ---- destruction and the pool ----

        [Fact]
        public void DestroyedEntity_LeavesContextAndGroups_AndIsReusedOnceNothingRetainsIt()
        {
            Context ctx = NewContext();
            IGroup g = ctx.GetGroup(Matcher.AllOf(N<CampComponent>()));
            var order = new List<string>();
            // Records IsEnabled as seen in OnEntityWillDestroyed; the expected 'will:False' then
            // 'destroyed' shows the entity is already disabled when that event fires, and that it
            // fires first.
            ctx.OnEntityWillDestroyed += (s, a) => order.Add("will:" + a.Entity.IsEnabled);
            ctx.OnEntityDestroyed += (s, a) => order.Add("destroyed");
            int removedEvents = 0;
            g.OnEntityRemoved += (s, a) => removedEvents++;

            IEntity e = Make(ctx, typeof(CampComponent));
            Assert.True(ctx.IsHasEntity(e));
            // With no other holder, Destory takes e out of the context and out of g without any
            // removal event, and leaves its RefCount at 0. It also pools e, so the next
            // CreateEntity hands back the same instance, enabled again.
            e.Destory();
            Assert.False(ctx.IsHasEntity(e));
            Assert.Equal(new[] { "will:False", "destroyed" }, order);
            Assert.Equal(0, ctx.Count);
            Assert.Empty(g.GetEntities());
            Assert.Equal(0, removedEvents);   // leaves silently
            Assert.Equal(0, e.RefCount);
            Assert.Same(e, ctx.CreateEntity());
            Assert.True(e.IsEnabled);

            // Someone else still holds it: it waits, and is pooled on the last release.
            IEntity held = Make(ctx, typeof(CampComponent));
            var owner = new object();
            // An extra owner keeps held retained: it is destroyed and out of g but not pooled, so
            // CreateEntity makes a different entity until Release drops that last reference.
            held.Retain(owner);
            held.Destory();
            Assert.Empty(g.GetEntities());
            IEntity other = ctx.CreateEntity();
            Assert.NotSame(held, other);
            held.Release(owner);
            Assert.Same(held, ctx.CreateEntity());

            // A second Destory does nothing more; DestroyAllEntities empties the context.
            order.Clear();
            // e is live again after its reuse above, so only the first of these calls fires
            // OnEntityDestroyed.
            e.Destory();
            e.Destory();
            Assert.Single(order, "destroyed");
            // DestroyAllEntities brings Count to 0 without logging any 'Retained' error.
            ctx.DestroyAllEntities();
            Assert.Equal(0, ctx.Count);
            Assert.False(Logged(LogType.Error, "Retained"));
        }

        // ---- variables, storage, methods ----

        [Fact]
        public void Variable_TypedAccess_WarnsOnMismatch_AndArithmeticNeedsSameType()
        {
            // Each variable keeps the type of its declared value. Typed setters of another type
            // warn and still store the value, while arithmetic with another type logs an error and
            // changes nothing.
            var vars = new VariableContainer("Hero");
            IVariable hp = vars.DeclareVariable("hp", 10);
            var seen = new List<string>();
            // The binding is called with id, old value and new value on every change, so seen[0]
            // comes from the first step of the chain.
            vars.Bind("hp", (id, oldV, newV) => seen.Add(id + ":" + oldV + "->" + newV));

            // Traced: 10+5=15, 15*2=30, 30-4=26, 26/2=13, with each step notifying, so the first
            // notice reads 'hp:10->15'.
            hp.Add(5).Multiply(2).Subtract(4).Divide(2);
            Assert.Equal(13, hp.Int);
            Assert.Equal("hp:10->15", seen[0]);
            Assert.Equal(13, vars.GetValueT("hp", 0));

            hp.Float = 2.5f;                      // stored anyway, with a warning
            Assert.True(Logged(LogType.Warning, "SetFloat Wrong:Local Type=Int32, Value Type=Single Id=hp"));
            // The stored value is now the float 2.5, so reading Int throws a FormatException.
            Assert.Throws<FormatException>(() => hp.Int);

            // Add on a string concatenates, so 'ab' plus 'c' gives 'abc'.
            IVariable name = vars.DeclareVariable("name", "ab").Add("c");
            Assert.Equal("abc", name.String);
            int notices = seen.Count;
            vars.Bind("name", (id, oldV, newV) => seen.Add(id + ":" + oldV + "->" + newV));
            name.Subtract("c");                   // no string subtraction: error, value kept
            Assert.True(Logged(LogType.Error, "FuncName=Subtract Wrong:Value Type's Opterator not exist"));
            Assert.Equal("abc", name.Value);
            // A refused operation notifies no binding, so seen keeps its count.
            Assert.Equal(notices, seen.Count);

            // A float of 1.5 plus an int of 1 is refused with an error naming both types, and 1.5
            // stays.
            IVariable speed = vars.DeclareVariable("speed", 1.5f).Add(1);
            Assert.True(Logged(LogType.Error, "FuncName=Add Wrong:Local Type=Single, Value Type=Int32"));
            Assert.Equal(1.5f, speed.Value);

            IVariable unset = vars.DeclareVariable("unset", null);
            unset.Int = 4;                        // declared null: a warning, then stored
            Assert.True(Logged(LogType.Warning, "SetInt Wrong:Local Type=, Value Type=Int32 Id=unset"));
            Assert.Equal(4, unset.Int);

            // Redeclaring an id returns the existing variable with a warning, and setting an id
            // that was never declared logs an error.
            Assert.Same(hp, vars.DeclareVariable("hp", 99));
            Assert.True(Logged(LogType.Warning, "vId:hp is already exist"));
            vars.SetValueT("mana", 3);
            Assert.True(Logged(LogType.Error, "vId:mana is not declared"));
        }

        [Fact]
        public void StorageVariable_RoundTripsThroughPlayerPrefsUnderModuleId_AndGoesWithRemove()
        {
            // A unique temp folder becomes Host.PersistentDataPath, so stored prefs go to a file
            // this test alone uses and deletes in finally.
            string dir = Path.Combine(Path.GetTempPath(), "ecs-tests-" + Guid.NewGuid().ToString("N"));
            Host.PersistentDataPath = dir;
            Host.Reset();
            // Assist supplies the write, read and delete handlers that StorageAdapter calls;
            // finally detaches them so later tests no longer reach this instance.
            Assist assist = new GameObject("main").AddComponent<Assist>();
            StorageAdapter.WriteObjectHandler += assist.WritePrefsData;
            StorageAdapter.ReadObjectHandler += assist.GetPrefsData;
            StorageAdapter.DeleteObjectHandler += assist.DeletePrefsData;
            try
            {
                var vars = new VariableContainer("Bag");
                // Storage marks gold as persisted; setting it to 7 writes the string '7' under
                // 'Bag.gold', made of the module id, a dot and the variable id.
                IVariable gold = vars.DeclareVariable("gold", 5).Storage();
                gold.Value = 7;
                Assert.Equal("7", PlayerPrefs.GetString("Bag.gold"));

                Host.Reset();   // drops the in-memory prefs: the next read comes from the file
                var again = new VariableContainer("Bag");
                again.DeclareVariable("gold", 0).Storage();
                // A new container with the same module id gets 7 back after ReadFromLocalStorage,
                // even though gold was declared with 0.
                again.ReadFromLocalStorage();
                Assert.Equal(7, again.GetValue("gold", null));

                // RemoveVariable deletes the stored key as well as the declaration.
                vars.RemoveVariable("gold");
                Assert.False(PlayerPrefs.HasKey("Bag.gold"));
                Assert.False(vars.IsHasVariable("gold"));

                // A component's storage variable is read back when the component is next added.
                var purse = (Purse)NewContext().CreateEntity().AddComponent(typeof(Purse));
                purse.SetValueT("coins", 77);
                Host.Reset();
                purse = (Purse)NewContext().CreateEntity().AddComponent(typeof(Purse));
                Assert.Equal(77, purse.GetValueT("coins", 0));
            }
            finally
            {
                StorageAdapter.WriteObjectHandler -= assist.WritePrefsData;
                StorageAdapter.ReadObjectHandler -= assist.GetPrefsData;
                StorageAdapter.DeleteObjectHandler -= assist.DeletePrefsData;
                Host.Reset();
                Host.PersistentDataPath = null;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Its Awake calls base.Awake first, then AP with 'coins' and 0, and marks the result for
        /// storage.
        /// </summary>
        class Purse : EntityComponent
        {
            public override void Awake() { base.Awake(); AP("coins", 0).Storage(); }
        }

        [Fact]
        public void Methods_DeclareAttachCallUndeclare_OnContextAndComponent()
        {
            Context ctx = NewContext();
            // The handler casts its two arguments to int and adds them, so 2 and 3 give 5.
            ctx.DeclareMethod("sum", args => (int)args[0] + (int)args[1]);
            Assert.Equal(5, ctx.CallT<int>("sum", 2, 3));
            ctx.DeclareMethod("sum", args => 0);              // the first handler stays
            Assert.True(Logged(LogType.Log, "method is already exist, mId=sum"));
            int calls = 0;
            // AttachMethod chains a handler onto the existing sum; Call answers -1, and calls
            // shows the attached handler ran exactly once.
            ctx.AttachMethod("sum", args => { calls++; return -1; });
            Assert.Equal(-1, ctx.Call("sum", 2, 3));           // the chain answers with the last
            Assert.Equal(1, calls);
            ctx.AttachMethod("fresh", args => ++calls);       // a new id runs its handler once
            // calls was 1 before this, so ++calls makes the new handler return 2.
            Assert.Equal(2, ctx.Call("fresh"));

            // Undeclaring with null removes sum entirely, so a later Call returns null and logs
            // 'Method=sum is not exist'.
            ctx.UndeclareMehtod("sum", null);
            Assert.False(ctx.IsHasMethod("sum"));
            Assert.Null(ctx.Call("sum", 1, 1));
            Assert.True(Logged(LogType.Error, "Method=sum is not exist"));

            // A component's methods live in the EventComponent shared on its GameObject.
            IEntity e = Make(ctx, typeof(CampComponent), typeof(TerrainComponent));
            var camp = (CampComponent)e.GetComponent(N<CampComponent>());
            var terrain = (TerrainComponent)e.GetComponent(N<TerrainComponent>());
            // A method declared through camp is called through terrain on the same entity, and
            // undeclaring it through terrain leaves camp's GetMethod returning null.
            camp.DeclareMethod("hit", args => "ouch");
            Assert.Equal("ouch", terrain.Call("hit"));
            terrain.UndeclareMehtod("hit", null);
            Assert.Null(camp.GetMethod("hit"));
        }

        // ---- FSMs and procedures ----

        class Step : Procedure
        {
            /// <summary>
            /// Shared by every state in one test, so the sequence of lifecycle calls across states
            /// can be asserted.
            /// </summary>
            public readonly List<string> Trail;
            /// <summary>
            /// When set, each OnUpdate switches to this state type after logging.
            /// </summary>
            public Type Next;
            public Step(List<string> log) { Trail = log; }
            /// <summary>
            /// The log prefix is the runtime type name, so Idle and Run log under their own names.
            /// </summary>
            string Me { get { return GetType().Name; } }
            /// <summary>
            /// base.OnInit is called before logging so the base receives the fsm.
            /// </summary>
            public override void OnInit(IFSM fsm) { base.OnInit(fsm); Trail.Add(Me + ".init"); }
            public override void OnEnter() { Trail.Add(Me + ".enter"); }
            public override void OnExit() { Trail.Add(Me + ".exit"); }
            public override void OnUpdate(float d, float r) { Trail.Add(Me + ".update"); if (Next != null) SwitchState(Next); }
            public override void OnDestroy() { Trail.Add(Me + ".destroy"); }
        }
        /// <summary>
        /// Distinct subclasses, so that states keyed by type can be told apart.
        /// </summary>
        class Idle : Step { public Idle(List<string> log) : base(log) { } }
        class Run : Step { public Run(List<string> log) : base(log) { } }

        [Fact]
        public void FSM_StartSwitchUpdateDestroy_AndRejectsDuplicateStates()
        {
            var log = new List<string>();
            var mgr = new FSMManager();
            // The FSM is keyed by the type of its first state, Idle, and Idle switches to Run on
            // its first update.
            IFSM fsm = mgr.CreateFSM(new Idle(log) { Next = typeof(Run) }, new Run(log));
            Assert.True(mgr.IsHasFSM(typeof(Idle)));
            // A second FSM is keyed by its own first state; the same first state again is refused.
            Assert.NotNull(mgr.CreateFSM(new Run(new List<string>())));
            Assert.Null(mgr.CreateFSM(new Idle(new List<string>())));
            Assert.True(Logged(LogType.Exception, "is already exist."));
            Assert.Equal(2, mgr.FSMCount);
            // Removing the second FSM leaves only fsm for the manager to update.
            mgr.DestoryFSM(typeof(Run));
            // Start enters Idle; the first update logs Idle.update and switches to Run, and the
            // second updates Run. CurrentStateTime then equals 0.75, the sum of the two deltas.
            fsm.Start(typeof(Idle));
            mgr.Update(0.5f, 0.5f);
            mgr.Update(0.25f, 0.25f);
            Assert.IsType<Run>(fsm.CurrentState);
            Assert.IsType<Idle>(fsm.LastState);
            Assert.Equal(0.75f, fsm.CurrentStateTime);
            // Destroying the FSM exits Run and then destroys each state in the order they were
            // given.
            mgr.DestoryFSM(typeof(Idle));
            Assert.Equal(0, mgr.FSMCount);
            Assert.Equal(new[] { "Idle.init", "Run.init", "Idle.enter", "Idle.update", "Idle.exit", "Run.enter", "Run.update", "Run.exit", "Idle.destroy", "Run.destroy" }, log);

            // Two states of the same type are refused: CreateFSM returns null and logs an
            // exception naming Idle.
            Assert.Null(new FSMManager().CreateFSM(new Idle(log), new Idle(log)));
            // Comparisons with null, in either operand order, report a built TypeNamePair as
            // non-null.
            TypeNamePair key = new TypeNamePair(typeof(Idle));
            Assert.False(key == null);
            Assert.True(null != key);
            Assert.True(Logged(LogType.Exception, "[Printer]FSM:FSM state:Idle is already exist."));

            // Starting with Run, which this FSM lacks, logs an error and leaves no current state,
            // so SwitchState then logs 'Current State is null'.
            fsm = new FSMManager().CreateFSM(new Idle(log));
            fsm.Start(typeof(Run));
            fsm.SwitchState(typeof(Idle));
            Assert.True(Logged(LogType.Error, "[FSM]FSM: cann not start state:Run which is not exist"));
            Assert.True(Logged(LogType.Error, "[FSM]Current State is null"));
        }

        [Fact]
        public void ProcedureManager_StartsAndMovesThroughProcedures()
        {
            var log = new List<string>();
            var fsmMgr = new FSMManager();
            var procs = new ProcedureManager();
            // Initialize registers both procedures with fsmMgr. StartProcedure enters Idle, and
            // one manager update moves on to the same Run instance that GetProcedure returns.
            procs.Initialize(fsmMgr, new Idle(log) { Next = typeof(Run) }, new Run(log));
            Assert.True(procs.IsHasProcedure(typeof(Run)));
            procs.StartProcedure(typeof(Idle));
            Assert.IsType<Idle>(procs.CurrentProcedure);
            fsmMgr.Update(0.1f, 0.1f);
            Assert.Same(procs.GetProcedure(typeof(Run)), procs.CurrentProcedure);
            Assert.Equal(new[] { "Idle.init", "Run.init", "Idle.enter", "Idle.update", "Idle.exit", "Run.enter" }, log);
        }

        // ---- logging ----

        [Fact]
        public void NodeErrors_AndTheLoggers_ReachTheUnityLog()
        {
            // A state never added to an FSM logs 'FSM is invalid' on SwitchState, tagged with
            // [ECS] and its own type name.
            new Idle(new List<string>()).SwitchState(typeof(Run));
            Assert.True(Logged(LogType.Error, "[ECS][Idle]FSM is invalid."));

            // Releasing through an AutoRefCounter built with null logs an exception-level message
            // rather than throwing out of the test.
            new AutoRefCounter(null).Release(this);
            Assert.True(Logged(LogType.Exception, "[ECS][AutoRefCounter]Entity AutoRefCounter Release exception"));

            // Zero groups paired with one event type is reported as a logged error naming both
            // counts.
            new GroupObserver(new Group[0], new[] { GroupEventType.OnEntityAdded });
            Assert.True(Logged(LogType.Error, "[GroupObserver]Unbalanced count with groups (0) and event types (1)"));

            // LuaWarn formats its arguments into the message, while ECSLog.Log with no arguments
            // leaves braces as written.
            ScriptLog.Inst.LuaWarn("{0} left", 3);
            Assert.True(Logged(LogType.Warning, "[Scripts][Lua]3 left"));
            ECSLog.Inst.Log("no {args} here");
            Assert.True(Logged(LogType.Log, "[ECS]no {args} here"));

            int before = _Logs.Count;
            // An Error call on a FrameworkLogger produces no captured message, so the count is
            // unchanged.
            new FrameworkLogger().Error("silent");
            Assert.Equal(before, _Logs.Count);
        }
    }
}
