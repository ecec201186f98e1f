using System.Collections.Generic;
using System.Linq;
using Scripts;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

namespace Game.Tests
{
    // Test-only animator on the soldier's child: records what HumanComponent asks it to play.
    public class RecordingAnimator : MonoBehaviour, IAnimatorComponent
    {
        public List<string> Played = new List<string>();
        public GameObject GunObject { get; set; }
        public bool IsDead { get; set; }
        public Vector3 ForceDirection { get; set; }
        public void CrossFade(string name) { Played.Add(name); }
    }

    // The FPS GOAP AI: a soldier built as its prefab would be, run frame by frame by the host;
    // FPSPlanner's rules; and the branches of the actions that plans rest on.
    public class GoapTests
    {
        static readonly int Humans = LayerMask.NameToLayer("Humans");

        // "X,!Y" gives X=true, Y=false.
        static void Fill(AIStringBoolDictionary d, string facts)
        {
            foreach (string f in facts.Split(',', System.StringSplitOptions.RemoveEmptyEntries))
            {
                d[f.TrimStart('!')] = !f.StartsWith("!");
            }
        }

        static AIStringBoolDictionary Facts(string facts)
        {
            var d = new AIStringBoolDictionary();
            Fill(d, facts);
            return d;
        }

        static T Act<T>(GameObject go, string pre, string eff, float cost = 1f, float weight = 0f) where T : FPSAction
        {
            T a = go.AddComponent<T>();
            Fill(a.Preconditions, pre);
            Fill(a.Effects, eff);
            a.Cost = cost;
            a.Weight = weight;
            return a;
        }

        static GameObject Human(string name, string tag, Vector3 pos)
        {
            var go = new GameObject(name);
            go.tag = tag;
            go.layer = Humans;
            go.transform.position = pos;
            go.AddComponent<CapsuleCollider>();
            return go;
        }

        // The soldier prefab: Soldier, BlackBoard, FPSBrain, FPSAgent, EnemySensor, AmmoSensor with
        // the WeaponComponent, the actions (pursue, then approach, then fire; reload when out of
        // ammo), navigation, and the human with its animator child. Its goal is IsAttacking.
        static Soldier MakeSoldier(Vector3 pos, bool withGoal = true)
        {
            GameObject go = Human("Soldier", "Enemy", pos);
            Soldier soldier = go.AddComponent<Soldier>();
            go.AddComponent<BlackBoard>().IntervalSensorUpdate = 0.05f;
            FPSBrain brain = go.AddComponent<FPSBrain>();
            if (withGoal)
            {
                Fill(brain.Goals, AICond.IsAttacking);
            }
            go.AddComponent<FPSAgent>();
            go.AddComponent<EnemySensor>().AlertRadius = 60f;
            go.AddComponent<AmmoSensor>();
            go.AddComponent<WeaponComponent>();
            Act<PursuitAction>(go, AICond.IsHasTarget, AICond.IsFaceToTarget);
            Act<MoveAction>(go, AICond.IsFaceToTarget, AICond.IsCloseToTarget).ViewRadius = 18f;
            Act<FireAction>(go, AICond.IsCloseToTarget + "," + AICond.IsHasAmmo, AICond.IsAttacking);
            Act<ReloadAction>(go, "!" + AICond.IsHasAmmo, AICond.IsHasAmmo);
            go.AddComponent<NavMeshAgent>().speed = 12f;
            go.AddComponent<NavMeshObstacle>().enabled = false;
            go.AddComponent<HumanComponent>();
            var model = new GameObject("Model");
            model.transform.SetParent(go.transform);
            model.AddComponent<RecordingAnimator>();
            Host.Frame();
            return soldier;
        }

        static RecordingAnimator Anim(Component c) { return c.GetComponentInChildren<RecordingAnimator>(); }
        static string Running(Component c) { return c.GetComponent<FPSAgent>().RunningAction; }

        static void RunUntil(System.Func<bool> done, int max = 600)
        {
            for (int i = 0; i < max && !done(); ++i)
            {
                Host.Frame();
            }
            Assert.True(done());
        }

        [Fact]
        public void SoldierDetectsPursuesFiresReloadsAndReplans()
        {
            Host.Reset();
            var errors = new List<string>();
            Application.LogCallback onLog = (msg, stack, type) => { if (type == LogType.Error || type == LogType.Exception) errors.Add(msg); };
            Application.logMessageReceived += onLog;
            GameObject enemy = Human("Player", "Player", new Vector3(30, 0, 0));
            Human("Mate", "Enemy", new Vector3(3, 0, 0));
            Soldier soldier = MakeSoldier(Vector3.zero);
            NavMeshAgent nav = soldier.GetComponent<NavMeshAgent>();
            List<string> played = Anim(soldier).Played;
            Assert.Same(soldier.GetComponent<FPSAgent>(), soldier.Agent);

            // Before the sensor has run there is no target and no plan: the agent keeps planning.
            Assert.Null(Running(soldier));
            Assert.Empty(played);

            // The enemy (not the nearer mate with the soldier's tag) reaches the blackboard and
            // the facts; 30 units away the plan is pursue, approach, fire.
            RunUntil(() => Running(soldier) == "PursuitAction");
            BlackBoard bb = soldier.GetBlackBoard();
            Assert.Same(enemy, bb.GetData(AICond.Data.TargetObject));
            Assert.True((bool) bb.GetData(AICond.IsTargetLiving));
            Assert.True(soldier.GetWorldState()[AICond.IsHasTarget]);
            Assert.False(soldier.GetWorldState()[AICond.IsCloseToTarget]);
            Assert.Equal(enemy.transform.position, nav.destination);
            Assert.Equal(new[] { "Run_1" }, played);

            // Approaching: nothing more is performed until in range. An abort request drops the
            // plan; the new plan pursues the enemy where it is now.
            Host.Frames(3);
            Assert.Single(played);
            Assert.True(Vector3.Distance(soldier.transform.position, enemy.transform.position) > 18f);
            enemy.transform.position = new Vector3(30, 0, 8);
            soldier.NeedAbort = true;
            Host.Frames(2);
            Assert.False(soldier.NeedAbort);
            Assert.Equal(enemy.transform.position, nav.destination);
            Assert.Equal(new[] { "Run_1", "Run_1" }, played);

            // Fires only once within 18 units, after the approach action; it then stands still.
            RunUntil(() => Running(soldier) == "FireAction");
            float distance = Vector3.Distance(soldier.transform.position, enemy.transform.position);
            Assert.InRange(distance, 12f, 18f);
            Assert.Equal(new[] { "Run_1", "Run_1", "Run_1", "Fire" }, played);
            Assert.False(nav.enabled);
            Assert.True(soldier.GetComponent<NavMeshObstacle>().enabled);

            // In range the next plans are firing alone.
            int before = played.Count;
            Host.Frames(6);
            Assert.All(played.Skip(before), p => Assert.Equal("Fire", p));
            Assert.True(played.Count > before);

            // The magazine fired dry, the ammo sensor clears IsHasAmmo and the plan is reload, then
            // fire; once the reload finishes and refills the magazine, firing alone again.
            WeaponComponent weapon = soldier.GetComponent<WeaponComponent>();
            while (weapon.IsHasAmmo()) weapon.ConsumeAmmo();
            before = played.Count;
            RunUntil(() => played.Skip(before).SkipWhile(p => p == "Fire").Count() >= 2);
            Assert.False(soldier.GetWorldState()[AICond.IsHasAmmo]);
            Assert.Equal(new[] { "Filling", "Fire" }, played.Skip(before).SkipWhile(p => p == "Fire").Take(2));
            Assert.True(soldier.GetWorldState()[AICond.IsReloading]);
            soldier.Call(E_EVT.OnReloadFinished);
            Assert.False(soldier.GetWorldState()[AICond.IsReloading]);
            Assert.Equal(30, weapon.CurrentBullets);
            RunUntil(() => soldier.GetWorldState()[AICond.IsHasAmmo] && played.Last() == "Fire");
            before = played.Count;
            Host.Frames(6);
            Assert.All(played.Skip(before), p => Assert.Equal("Fire", p));
            Assert.True(played.Count > before);

            // The enemy gone, Idle (no target gives IsIdling) follows Fire: the navigation firing
            // switched off is left alone, with no error logged.
            soldier.GetComponent<FPSAgent>().AddAction(Act<IdleAction>(soldier.gameObject, "!" + AICond.IsHasTarget, AICond.IsIdling));
            Fill(soldier.GetComponent<FPSBrain>().Goals, AICond.IsIdling);
            soldier.Brain.Init();
            enemy.layer = 0;
            RunUntil(() => Running(soldier) == "IdleAction");
            Host.Frames(10);
            Assert.Equal("Idle", played.Last());
            Assert.False(nav.enabled);

            // Rebirth restores every default fact and plays Idle.
            soldier.GetWorldState()[AICond.IsIdling] = true;
            soldier.Call(E_EVT.OnReBorn);
            Assert.Equal(Facts("!IsTargetLiving,!IsHasTarget,IsLiving,!IsFaceToTarget,!IsCloseToTarget,!IsCruising,"
                + "!IsCruiseDone,!IsIdling,!IsReloading,!IsAttacking,IsHasAmmo").OrderBy(p => p.Key),
                soldier.GetWorldState().OrderBy(p => p.Key));
            Assert.Equal("Idle", played.Last());
            Assert.False(Anim(soldier).IsDead);
            Application.logMessageReceived -= onLog;
            Assert.Empty(errors);
        }

        // A planning object: the IGoap and its blackboard, started, with no agent running plans.
        static Soldier Planning()
        {
            Host.Reset();
            var go = new GameObject("Planner");
            Soldier soldier = go.AddComponent<Soldier>();
            go.AddComponent<BlackBoard>();
            go.AddComponent<FPSBrain>();
            Host.Frame();
            return soldier;
        }

        static FPSAction[] Plan(Soldier s, string world, string goal, params FPSAction[] actions)
        {
            AIStringBoolDictionary state = Facts(world);
            var g = Facts(goal).Single();
            Queue<FPSAction> plan = new FPSPlanner().MakePlan(s.gameObject, new HashSet<FPSAction>(actions), state, g, s);
            Assert.Equal(Facts(world), state);
            return plan == null ? null : plan.ToArray();
        }

        [Fact]
        public void PlannerTakesTheCheapestPlanThenTheHeavierOnEqualCost()
        {
            Soldier s = Planning();
            GameObject go = s.gameObject;
            FPSAction direct = Act<IdleAction>(go, "", "G", cost: 5f);
            FPSAction first = Act<IdleAction>(go, "", "X");
            FPSAction second = Act<IdleAction>(go, "X", "G");
            Assert.Equal(new[] { first, second }, Plan(s, "", "G", direct, first, second));

            direct.Cost = 2f;
            direct.Weight = 1f;
            Assert.Equal(new[] { direct }, Plan(s, "", "G", first, second, direct));
        }

        [Fact]
        public void PlannerChainsStepsThatBuildOnTheOneBefore()
        {
            Soldier s = Planning();
            GameObject go = s.gameObject;
            FPSAction a = Act<IdleAction>(go, "", "X");
            FPSAction b = Act<IdleAction>(go, "X", "Y");
            FPSAction c = Act<IdleAction>(go, "Y,H", "G");
            Assert.Equal(new[] { a, b, c }, Plan(s, "H", "G", c, b, a));

            // A heavier free step that the next one does not build on is left out, and so is a
            // step without preconditions below the root.
            FPSAction unrelated = Act<IdleAction>(go, "", "Z", cost: 0f, weight: 5f);
            FPSAction needsH = Act<IdleAction>(go, "H", "G");
            Assert.Equal(new[] { needsH }, Plan(s, "H", "G", unrelated, needsH));
            FPSAction free = Act<IdleAction>(go, "", "G");
            Assert.Equal(new[] { free }, Plan(s, "", "G", unrelated, free));
        }

        [Fact]
        public void PlannerFindsNoPlanAndUsesEachActionOncePerBranch()
        {
            Soldier s = Planning();
            GameObject go = s.gameObject;
            // Unreachable goal, and an action whose own check fails (ReliveAction) is not used.
            Assert.Null(Plan(s, "", "G", Act<IdleAction>(go, "Q", "G"), Act<ReliveAction>(go, "", "G")));

            // Two actions that undo each other: the search ends, each used once on a branch.
            FPSAction on = Act<IdleAction>(go, "!X", "X");
            FPSAction off = Act<IdleAction>(go, "X", "!X,Y");
            Assert.Null(Plan(s, "!X", "G", on, off));
            Assert.Equal(new[] { on, off }, Plan(s, "!X", "Y", on, off));
        }

        [Fact]
        public void PooledNodesStatesAndSetsComeBackCleanAndDoNotLeakIntoPlans()
        {
            Soldier s = Planning();
            FPSAction a = Act<IdleAction>(s.gameObject, "", "X");
            FPSNodeManager.Release();
            AIStringBoolDictionary state = FPSNodeManager.GetFreeState();
            state["G"] = true;
            HashSet<FPSAction> set = FPSNodeManager.GetFreeActionSet();
            set.Add(a);
            FPSNode node = FPSNodeManager.GetFreeNode(null, 3f, 1f, state, a);
            FPSNodeManager.Release();

            Assert.Null(node.parent ?? (object) node.state ?? node.action);
            Assert.Same(set, FPSNodeManager.GetFreeActionSet());
            Assert.Empty(set);
            FPSNode again = FPSNodeManager.GetFreeNode(node, 1f, 0f, null, null);
            Assert.Same(node, again);
            Assert.Same(node, again.parent);
            Assert.Equal(1f, again.runningCost);
            FPSNodeManager.Release();

            // The reused state still holds G=true, yet a plan built on it does not see it; the
            // failed plan gives its pooled node back.
            Assert.Null(Plan(s, "", "G", a));
            FPSNode first = FPSNodeManager.GetFreeNode(null, 0f, 0f, null, null);
            Assert.Contains(node, new[] { first, FPSNodeManager.GetFreeNode(null, 0f, 0f, null, null) });
            FPSNodeManager.Release();
            Assert.Equal(new[] { a }, Plan(s, "", "X", a));
            Assert.Equal(new[] { a }, Plan(s, "", "X", a));
        }

        [Fact]
        public void EnemySensorPostsTheNearestEnemyAndClearsOnlyWhenNoneIsLeft()
        {
            Host.Reset();
            Soldier s = MakeSoldier(Vector3.zero, false);
            EnemySensor sensor = s.GetComponent<EnemySensor>();
            BlackBoard bb = s.GetBlackBoard();
            Human("Mate", "Enemy", new Vector3(1, 0, 0));
            Human("Beyond", "Player", new Vector3(0, 0, 70));
            GameObject far = Human("Far", "Player", new Vector3(0, 0, 20));
            GameObject near = Human("Near", "Player", new Vector3(0, 0, -10));

            sensor.UpdateSensor();
            Assert.Same(near, bb.GetData(AICond.Data.TargetObject));
            Assert.Same(near, sensor.TargetObject);
            Assert.True((bool) bb.GetData(AICond.IsTargetLiving));

            near.layer = 0;
            sensor.UpdateSensor();
            Assert.Same(far, bb.GetData(AICond.Data.TargetObject));

            far.layer = 0;
            sensor.UpdateSensor();
            Assert.Null(bb.GetData(AICond.Data.TargetObject));
            Assert.Null(sensor.TargetObject);
            Assert.False((bool) bb.GetData(AICond.IsTargetLiving));
        }

        [Fact]
        public void ApproachActionsMeasureTheDistanceToTheBlackboardTarget()
        {
            Host.Reset();
            Soldier s = MakeSoldier(Vector3.zero, false);
            GameObject go = s.gameObject;
            BlackBoard bb = s.GetBlackBoard();
            var pursuit = s.GetComponent<PursuitAction>();
            var move = s.GetComponent<MoveAction>();
            var fire = s.GetComponent<FireAction>();
            FPSAction[] all = { pursuit, move, fire };

            // No target: no pursuit, and firing cannot get in range.
            foreach (FPSAction a in all) a.DoReset();
            Assert.False(pursuit.CheckPrecondition(go, bb));
            Assert.False(fire.MoveAgent(go, bb));

            // At exactly 18 units: pursuit applies and aims at the target, fire is in range, the
            // approach (strictly closer) is not, so Robot.MoveAgent leaves it out of range.
            var target = new GameObject("Target");
            target.transform.position = new Vector3(0, 0, 18);
            bb.AddData(AICond.Data.TargetObject, target);
            foreach (FPSAction a in all) a.DoReset();
            Assert.Same(target.transform, move.TargetTransform);
            Assert.True(pursuit.CheckPrecondition(go, bb));
            Assert.Equal(target.transform.position, pursuit.TargetPosition);
            Assert.True(fire.MoveAgent(go, bb));
            Assert.False(s.MoveAgent(move, go, bb));
            Assert.False(move.IsInRange());

            // Closer: no pursuit (it falls back to its own spot) and the approach has arrived.
            target.transform.position = new Vector3(0, 0, 10);
            Assert.False(pursuit.CheckPrecondition(go, bb));
            Assert.Equal(go.transform.position, pursuit.TargetPosition);
            Assert.True(s.MoveAgent(move, go, bb));
            Assert.True(move.IsInRange());
            move.DoReset();
            Assert.False(move.IsInRange());

            target.transform.position = new Vector3(0, 0, 30);
            Assert.False(fire.MoveAgent(go, bb));
        }

        [Fact]
        public void PerformedActionsSetTheirFactsNavigationAndAnimation()
        {
            Host.Reset();
            Soldier s = MakeSoldier(new Vector3(5, 0, 5), false);
            GameObject go = s.gameObject;
            var wander = go.AddComponent<WanderAction>();
            var cruise = go.AddComponent<CruiseAction>();
            cruise.ViewRadius = 4f;
            var idle = go.AddComponent<IdleAction>();
            var cease = go.AddComponent<CeaseAction>();
            var die = go.AddComponent<DieAction>();
            var relive = go.AddComponent<ReliveAction>();
            var reload = s.GetComponent<ReloadAction>();
            Host.Frame();
            BlackBoard bb = s.GetBlackBoard();
            AIStringBoolDictionary world = s.GetWorldState();
            FPSAgent agent = s.GetComponent<FPSAgent>();
            NavMeshAgent nav = s.GetComponent<NavMeshAgent>();
            NavMeshObstacle obstacle = s.GetComponent<NavMeshObstacle>();
            RecordingAnimator anim = Anim(s);

            // Wander: ready while the navigation is idle; it takes a point within its radius and
            // sends the navigation there.
            Assert.True(wander.CheckPrecondition(go, bb));
            Assert.True(wander.Perform(go, bb));
            Assert.Equal(wander.NewDest, wander.TargetPosition);
            Assert.Equal(wander.TargetPosition, nav.destination);
            Assert.InRange(Vector3.Distance(wander.TargetPosition, go.transform.position), 0f, 5f);
            nav.SetDestination(new Vector3(50, 0, 5));
            Host.Frame();
            Assert.False(wander.CheckPrecondition(go, bb));

            // Alone with Wander data, the soldier plans Wander (no target needed), walks to its
            // point, then to the next.
            nav.ResetPath();
            agent.AddAction(wander);
            Fill(wander.Effects, AICond.IsCruising);
            Fill(s.GetComponent<FPSBrain>().Goals, AICond.IsCruising);
            s.Brain.Init();
            Vector3 point = nav.destination;
            for (int i = 0; i < 3; ++i)
            {
                RunUntil(() => nav.destination != point);
                point = nav.destination;
                Assert.Equal(wander.TargetPosition, point);
                Assert.Equal("WanderAction", agent.RunningAction);
                RunUntil(() => Vector3.Distance(go.transform.position, point) < 1e-4f);
            }
            s.Brain.Release();

            // Cruise: done only near its area; performing runs to a point around that area.
            var area = new GameObject("Area");
            area.transform.position = go.transform.position + new Vector3(0, 0, 10);
            bb.AddData(AICond.Data.CruiseAreaTransform, area.transform);
            Assert.True(cruise.CheckPrecondition(go, bb));
            Assert.False(world[AICond.IsCruiseDone]);
            area.transform.position = go.transform.position + new Vector3(0, 0, 3);
            cruise.CheckPrecondition(go, bb);
            Assert.True(world[AICond.IsCruiseDone]);
            area.transform.position = go.transform.position + new Vector3(0, 0, 10);
            Vector3 at = area.transform.position;
            Assert.True(cruise.Perform(go, bb) && cruise.IsHadDone());
            Assert.InRange(nav.destination.x - at.x, -4f, 4f);
            Assert.InRange(nav.destination.z - at.z, -4f, 4f);
            Assert.Equal(at.y, nav.destination.y);
            Assert.True(nav.enabled && !obstacle.enabled && world[AICond.IsCruising]);
            Assert.Equal("Run_1", anim.Played.Last());
            cruise.DoReset();
            Assert.False(cruise.IsHadDone());

            // Cease: the event goes out while still cruising, then cruising is cleared.
            bool? cruisingAtCease = null;
            s.AttachMethod(E_EVT.OnCeaseFire, args => { cruisingAtCease = world[AICond.IsCruising]; return null; });
            cease.Perform(go, bb);
            Assert.True(cruisingAtCease);
            Assert.False(world[AICond.IsCruising]);

            // Idle stops where it stands.
            idle.Perform(go, bb);
            Assert.Equal(go.transform.position, nav.destination);
            Assert.True(world[AICond.IsIdling]);
            Assert.Equal("Idle", anim.Played.Last());

            // Reload stands as an obstacle, reloading.
            world[AICond.IsCruising] = true;
            reload.Perform(go, bb);
            Assert.True(world[AICond.IsReloading] && !world[AICond.IsCruising]);
            Assert.True(!nav.enabled && obstacle.enabled);
            Assert.Equal("Filling", anim.Played.Last());
            Assert.Equal("ReloadAction", agent.RunningAction);

            world[AICond.IsCruising] = true;
            die.Perform(go, bb);
            Assert.False(world[AICond.IsCruising]);
            Assert.Equal("DieAction", agent.RunningAction);

            // Relive is never planned; performed, it revives the body.
            anim.IsDead = true;
            Assert.False(relive.CheckPrecondition(go, bb));
            relive.Perform(go, bb);
            Assert.False(anim.IsDead);
        }
    }
}
