/*
 * Tests drive Telvatra actuators, a goal, the AiStateGoto movement state and the StateMachine
 * through the test Host, and each test calls Host.Reset before it builds its GameObjects. The
 * helpers State, Plan and Add assemble what a planner would hand an actuator. Each test then
 * checks the planned settings, effects and cost, and after that runs OnExecute or steps frames.
 * Done and failed callbacks record which actuator reported, so a test can assert both that an
 * outcome happened and that the other one did not.
 */
using System;
using Scripts;
using Telvatra;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

namespace Game.Tests
{
    // The Telvatra actuators called the way a planner calls them: an ActuatorStack holding a Brain
    // with its memory, the goal state, the current state and the settings the actuator gave; then
    // executed, with the host's frames (1/60 s each) moving the entity through AiStateGoto.
    public class TelvatraTests
    {
        /// <summary>
        /// Builds a state from alternating string keys and values. An odd count runs past the
        /// array's end and throws, a non-string key fails the cast, and no arguments give an empty
        /// state.
        /// </summary>
        static Precondition State(params object[] pairs)
        {
            var state = new Precondition();
            for (int i = 0; i < pairs.Length; i += 2)
                state.Set((string)pairs[i], pairs[i + 1]);
            return state;
        }

        // Asks the actuator for its settings and puts the first into the stack, as a planner does.
        static ActuatorStack Plan(IActuator actuator, Brain brain, IPrecondition goal, IPrecondition current)
        {
            var stack = new ActuatorStack { Brain = brain, GoalState = goal, CurrentState = current };
            // GetSettings runs only after Brain, GoalState and CurrentState are set, because the
            // settings are derived from the goal. Only the first entry is taken, so an actuator
            // that offers none makes this index throw.
            stack.Settings = actuator.GetSettings(stack)[0];
            return stack;
        }

        static T Add<T>(GameObject go) where T : ActuatorComponent
        {
            var actuator = go.AddComponent<T>();
            // Reflection looks for a public field named Animator and fills it with the
            // GameObject's Animator, adding one only when none exists. Several actuators on one
            // object therefore share a single Animator, which later tests read back.
            if (typeof(T).GetField("Animator") != null)
                typeof(T).GetField("Animator").SetValue(actuator, go.GetComponent<Animator>() ?? go.AddComponent<Animator>());
            return actuator;
        }

        [Fact]
        public void MovementActuatorPlansTheGoalPositionAndWalksThere()
        {
            Host.Reset();
            var go = new GameObject("soldier");
            go.AddComponent<AiStateGoto>();
            var move = Add<MovementActuator>(go);
            var target = new Vector3(3f, 0f, 4f);
            var goal = State("isAtPosition", target);
            // The current state places the entity at the origin, so the planner sees a distance of
            // 5 to the target (3, 0, 4).
            var stack = Plan(move, new Brain(), goal, State("isAtPosition", Vector3.zero));

            Assert.Equal(target, stack.Settings.Get<Vector3>("objectivePosition"));
            Assert.True(move.CheckProceduralCondition(stack));
            var effects = move.GetEffects(stack);
            Assert.Equal(target, effects.Get<Vector3>("isAtPosition"));
            Assert.False(effects.IsHasKey("reconcilePosition"));
            // base 0 + Cost 1 + 5 to travel
            Assert.Equal(6f, move.GetCost(stack), 4);

            IActuator done = null, failed = null;
            // Passing the goal as the last argument is what gives the actuator its target. The
            // callbacks store the reporting actuator so the test can tell which one fired.
            move.OnExecute(null, null, stack.Settings, goal, a => done = a, a => failed = a);
            Host.Frames(60); // 3.5 of 5 travelled
            Assert.Null(done);
            Assert.Equal(EM_GOTO_STATE.Active, go.GetComponent<AiStateGoto>().State);
            // 60 frames is one second, so the entity covers 3.5 units per second of the 5-unit
            // path and has not arrived yet.
            Assert.Equal(3.5f, Vector3.Distance(Vector3.zero, go.transform.position), 3);
            // Another 0.5 s adds 1.75 units, which is more than the 1.5 that remain, so the move
            // finishes within these frames.
            Host.Frames(30);
            Assert.Same(move, done);
            Assert.Null(failed);
            Assert.InRange(Vector3.Distance(target, go.transform.position), 0f, 0.1f); // StopDistance
            Assert.Equal(EM_GOTO_STATE.Success, go.GetComponent<AiStateGoto>().State);
            Assert.Equal("Waik_1", go.GetComponent<Animator>().currentState);
        }

        [Fact]
        public void PositionActuatorsFallBackToTheStartPositionOnlyForALoneReconcileGoal()
        {
            Host.Reset();
            var go = new GameObject("soldier");
            go.AddComponent<AiStateGoto>();
            var brain = new Brain();
            var start = new Vector3(1f, 0f, 1f);
            // The start position lives in the brain's world-state memory, and that is where the
            // actuators look when the goal gives no isAtPosition.
            brain.GetMemory().GetWorldState().Set("startPosition", start);
            // All four actuator types sit on one GameObject and share its Animator, and each must
            // follow the same position rules below.
            ActuatorComponent[] actuators =
            {
                Add<MovementActuator>(go), Add<ActionAttackComponent>(go), Add<AttackActuator>(go), Add<GotoEnemyActuator>(go)
            };
            foreach (var actuator in actuators)
            {
                // isAtPosition wins even beside reconcilePosition
                var stack = Plan(actuator, brain, State("reconcilePosition", true, "isAtPosition", Vector3.one), State());
                Assert.Equal(Vector3.one, stack.Settings.Get<Vector3>("objectivePosition"));
                Assert.False(stack.Settings.IsHasKey("reconcilePosition"));

                // With reconcilePosition as the only goal key, the objective falls back to the
                // stored start (1, 0, 1), and the actuator carries reconcilePosition into its
                // settings and effects.
                stack = Plan(actuator, brain, State("reconcilePosition", true), State());
                Assert.Equal(start, stack.Settings.Get<Vector3>("objectivePosition"));
                Assert.True(stack.Settings.Get<bool>("reconcilePosition"));
                var effects = actuator.GetEffects(stack);
                Assert.Equal(start, effects.Get<Vector3>("isAtPosition"));
                Assert.True(effects.Get<bool>("reconcilePosition"));
            }

            // With another goal key beside reconcilePosition, a fresh actuator gets no position:
            // its effects are cleared (Awake's too) and it cannot be chosen.
            var again = new GameObject("again");
            again.AddComponent<AiStateGoto>();
            var move = Add<MovementActuator>(again);
            var attack = Add<AttackActuator>(again);
            // This goal holds HurtEnemy beside reconcilePosition, so the reconcilePosition key is
            // not alone and the start-position fallback does not apply.
            var goal = again.AddComponent<CollectResourceGoal>().GetGoalState();
            foreach (ActuatorComponent actuator in new ActuatorComponent[] { move, attack })
            {
                var stack = Plan(actuator, brain, goal, State());
                Assert.False(stack.Settings.IsHasKey("objectivePosition"));
                Assert.Equal(0, actuator.GetEffects(stack).Count);
            }
            var moveStack = Plan(move, brain, goal, State());
            // An actuator with no objective position in its settings cannot be chosen, and null
            // settings are rejected the same way on the next check.
            Assert.False(move.CheckProceduralCondition(moveStack));
            moveStack.Settings = null;
            Assert.False(move.CheckProceduralCondition(moveStack));

            // Without a known current position the distance adds nothing.
            moveStack = Plan(actuators[0], brain, State("reconcilePosition", true), State());
            // Cost is read when GetCost is called, not when planning happens, so changing it after
            // Plan still counts. Here the result is the bare Cost of 2, compared with 1 + 5 in the
            // first test.
            actuators[0].Cost = 2f;
            Assert.Equal(2f, actuators[0].GetCost(moveStack));
        }

        [Fact]
        public void CollectResourceGoalHoldsItsTwoFacts()
        {
            Host.Reset();
            var goal = new GameObject("goal").AddComponent<CollectResourceGoal>();

            // The goal state holds exactly these two keys and no others.
            var state = goal.GetGoalState();
            Assert.Equal(2, state.Count);
            Assert.True(state.Get<bool>("HurtEnemy"));
            Assert.True(state.Get<bool>("reconcilePosition"));
            Assert.Equal("CollectResourceGoal", goal.Name);
        }

        [Fact]
        public void WeaponActuatorsNeedTheIsHasAmmoKeyAndReloadTheGoalWeapon()
        {
            Host.Reset();
            var go = new GameObject("soldier");
            var weapon = go.AddComponent<WeaponComponent>();
            var attack = Add<AttackActuator>(go);
            var gotoEnemy = Add<GotoEnemyActuator>(go);
            var reload = Add<ReloadActuator>(go);

            // Preconditions are read from an empty stack: attack requires HurtEnemy, the move
            // towards an enemy lists three keys, and reload requires nothing.
            Assert.True(attack.GetPrecondition(new ActuatorStack()).Get<bool>("HurtEnemy"));
            Assert.Equal(3, gotoEnemy.GetPrecondition(new ActuatorStack()).Count);
            Assert.Equal(0, reload.GetPrecondition(new ActuatorStack()).Count);

            var withWeapon = State("Weapon", weapon);
            foreach (ActuatorComponent actuator in new ActuatorComponent[] { attack, gotoEnemy, reload })
            {
                // With empty settings, and then with null settings, the procedural check fails. It
                // passes once the IsHasAmmo key is present.
                var stack = new ActuatorStack { Brain = new Brain(), GoalState = State(), Settings = State() };
                Assert.False(actuator.CheckProceduralCondition(stack));
                stack.Settings = null;
                Assert.False(actuator.CheckProceduralCondition(stack));
                stack.Settings = State("IsHasAmmo", true);
                Assert.True(actuator.CheckProceduralCondition(stack));
                actuator.Cost = 3f;
                // These actuators add no travel distance, so their cost is exactly the Cost field.
                Assert.Equal(3f, actuator.GetCost(stack));

                IActuator done = null, failed = null;
                // An empty goal state carries no Weapon, and without one every actuator reports
                // failure at once.
                actuator.OnExecute(null, null, stack.Settings, State(), a => done = a, a => failed = a);
                Assert.Same(actuator, failed);
                Assert.Null(done);

                // Reload keys on its own settings: without IsHasAmmo there it neither ends nor fails.
                if (actuator == reload)
                {
                    failed = null;
                    // The bullets are emptied first so the test can show this call leaves them at
                    // zero.
                    weapon.CurrentBullets = 0;
                    reload.OnExecute(null, null, stack.Settings, withWeapon, a => done = a, a => failed = a);
                    Assert.Null(done);
                    Assert.Null(failed);
                    Assert.Equal(0, weapon.CurrentBullets);
                    // GetSettings returns settings the reload actuator keeps, so setting the key
                    // here changes what its next OnExecute reads.
                    reload.GetSettings(stack)[0].Set("IsHasAmmo", true);
                }

                // With a Weapon in the goal, every actuator refills that weapon to MaxBullets and
                // reports done.
                weapon.CurrentBullets = 0;
                failed = null;
                actuator.OnExecute(null, null, stack.Settings, withWeapon, a => done = a, a => failed = a);
                Assert.Same(actuator, done);
                Assert.Null(failed);
                Assert.Equal(weapon.MaxBullets, weapon.CurrentBullets);
            }

            // Reload gives IsHasAmmo only when the settings carry it.
            Assert.True(reload.GetEffects(new ActuatorStack { Settings = State("IsHasAmmo", true) }).Get<bool>("IsHasAmmo"));
            Assert.Equal(0, reload.GetEffects(new ActuatorStack { Settings = State() }).Count);

            // Entering reports done at once, with the fill clip playing.
            attack.OnEnter(null, null, null, null);
            Assert.Equal("Filling", go.GetComponent<Animator>().currentState);
        }

        [Fact]
        public void GotoGoesThroughTheNavMeshAgentOrFailsWhenItIsOff()
        {
            Host.Reset();
            var go = new GameObject("robot");
            var agent = go.AddComponent<NavMeshAgent>();
            // The agent's speed of 10 and stopping distance of 0.5 take the place of the default
            // walk.
            agent.speed = 10f;
            agent.stoppingDistance = 0.5f;
            var state = go.AddComponent<AiStateGoto>();
            var move = Add<MovementActuator>(go);
            var target = new Vector3(0f, 0f, 5f);
            var goal = State("isAtPosition", target);
            var stack = Plan(move, new Brain(), goal, State());

            IActuator done = null, failed = null;
            move.OnExecute(null, null, stack.Settings, goal, a => done = a, a => failed = a);
            // In 40 frames, about 0.67 s, the agent at 10 units per second can cover 6.7 units. It
            // stops at z = 4.5, which is 0.5 short of 5, matching the stopping distance.
            Host.Frames(40);
            Assert.Same(move, done);
            Assert.Null(failed);
            Assert.Equal(4.5f, go.transform.position.z, 3);

            // Switched off before starting: fails on the next frame.
            done = null;
            // With the agent disabled, the new move reports failure and leaves the state at
            // Failure instead of moving.
            agent.enabled = false;
            move.OnExecute(null, null, stack.Settings, goal, a => done = a, a => failed = a);
            Host.Frame();
            Assert.Same(move, failed);
            Assert.Null(done);
            Assert.Equal(EM_GOTO_STATE.Failure, state.State);

            // Losing its path on the way fails too.
            agent.enabled = true;
            int successes = 0, failures = 0;
            // Calling GoTo directly with counting callbacks shows how many times each outcome
            // fires.
            state.GoTo(new Vector3(0f, 0f, -5f), () => successes++, () => failures++);
            Host.Frames(2);
            // Clearing the path partway through must give exactly one failure and no success.
            agent.ResetPath();
            Host.Frames(2);
            Assert.Equal(0, successes);
            Assert.Equal(1, failures);
        }

        [Fact]
        public void StateMachineSwitchesStatesByTheirTransitions()
        {
            Host.Reset();
            var go = new GameObject("ai");
            var idle = go.AddComponent<AiStateIdle>();
            var gotoState = go.AddComponent<AiStateGoto>();
            var sm = go.AddComponent<StateMachine>();
            bool enemySeen = false, arrived = false;
            // The higher priority wins even when added later; a null answer passes to the next.
            idle.ListTransition.Add(new AiTransition(1, s => typeof(AiStateIdle)));
            idle.ListTransition.Add(new AiTransition(5, s => enemySeen ? typeof(AiStateGoto) : null));
            gotoState.ListTransition.Add(new AiTransition(0, s => arrived ? typeof(AiStateIdle) : null));

            // The first frame enters idle and enables it, and the second frame stays there.
            Host.Frame();
            Assert.Same(idle, sm.CurrentState);
            Assert.True(idle.IsEnabled);
            Host.Frame();
            Assert.Same(idle, sm.CurrentState);

            // Now the priority-5 transition answers with AiStateGoto, so the machine switches:
            // idle is disabled and goto is enabled.
            enemySeen = true;
            Host.Frame();
            Assert.Same(gotoState, sm.CurrentState);
            Assert.False(idle.IsEnabled);
            Assert.True(gotoState.IsEnabled);

            arrived = true;
            // Clearing enemySeen stops idle's priority-5 transition from sending the machine
            // straight back to goto.
            enemySeen = false;
            Host.Frame();
            Assert.Same(idle, sm.CurrentState);
            Assert.False(gotoState.IsEnabled);
        }
    }
}
