/*
 * Drives the gameplay components on GameObjects through Host, which advances frames, sets input
 * axes and keys, and selects the platform; the tests then check transforms, animator states,
 * pooled objects and logged text. The constructor resets Host and subscribes _OnLog. Dispose
 * unsubscribes, restores LinuxPlayer as the platform and resets again, because one test switches
 * to Android. Count tallies matching log lines so tests can assert exact message numbers, and Near
 * compares vectors within 0.001. Gun builds the weapon set shared by the Equipment, ammo and
 * effect tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameMain.ECS;
using Scripts;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

namespace Game.Tests
{
    // The gameplay components as the scene and the game's Lua join them: weapons and animation,
    // the player, pools and effects, the entity makers with the systems' groups, and logging.
    public class GameplayTests : IDisposable
    {
        /// <summary>
        /// Captured messages in arrival order, text and type only.
        /// </summary>
        readonly List<(string text, LogType type)> _Logs = new List<(string, LogType)>();

        public GameplayTests()
        {
            Host.Reset();
            // _OnLog is a method group, and Dispose removes the delegate with the same method and
            // target.
            Application.logMessageReceived += _OnLog;
        }

        public void Dispose()
        {
            Application.logMessageReceived -= _OnLog;
            Host.Platform = RuntimePlatform.LinuxPlayer;
            Host.Reset();
        }

        void _OnLog(string message, string stackTrace, LogType type) { _Logs.Add((message, type)); }

        /// <summary>
        /// Number of captured messages of this type that contain part, used where a test asserts an
        /// exact count.
        /// </summary>
        int Count(LogType type, string part) { return _Logs.Count(l => l.type == type && l.text.Contains(part)); }

        static void Near(Vector3 expected, Vector3 actual)
        {
            // Vectors count as equal when they are less than 0.001 apart, and the failure message
            // shows both.
            Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, was {actual}");
        }

        // A gun as the game's Lua builds one for its holder: the weapon object with its
        // WeaponComponent and muzzle, and the bullet and muzzle-flash prefabs (inactive assets).
        static Equipment Gun(GameObject holder)
        {
            // The weapon is parented under holder without keeping its world position, and the
            // muzzle sits at local (0, 1, 1) beneath the weapon.
            var weapon = new GameObject("AK47");
            weapon.transform.SetParent(holder.transform, false);
            var muzzle = new GameObject("Muzzle");
            muzzle.transform.SetParent(weapon.transform, false);
            muzzle.transform.localPosition = new Vector3(0f, 1f, 1f);
            var bullet = new GameObject("bullet");
            bullet.SetActive(false);
            // Each prefab carries the behaviour its pooled copies run: AmmoBehaviour for the
            // bullet, EffectBehaviour for the flash.
            bullet.AddComponent<AmmoBehaviour>();
            var flash = new GameObject("qiangkou_ef");
            flash.SetActive(false);
            flash.AddComponent<EffectBehaviour>();
            // Animator and AnimatorComonent come from holder and are null when holder has none, as
            // in the ammo and effect tests.
            return new Equipment
            {
                Name = "AK47", WeaponObject = weapon, WeaponComponent = weapon.AddComponent<WeaponComponent>(),
                MuzzleObject = muzzle, BulletObject = bullet, ShootingEffectObject = flash,
                Animator = holder.GetComponent<Animator>(), AnimatorComonent = holder.GetComponent<AnimatorComponent>(),
            };
        }

        // ---- weapons and animation ----

        [Fact]
        public void Soldier_ShootsDryAndTheReloadClipEventRefillsAndClearsReloading_HumanDrivesItsAnimator()
        {
            var go = new GameObject("Soldier");
            Animator animator = go.AddComponent<Animator>();
            AnimatorComponent anim = go.AddComponent<AnimatorComponent>();
            Soldier soldier = go.AddComponent<Soldier>();
            go.AddComponent<BlackBoard>();
            go.AddComponent<FPSBrain>();
            WeaponComponent weapon = go.AddComponent<WeaponComponent>();
            HumanComponent human = go.AddComponent<HumanComponent>();
            weapon.MaxBullets = weapon.CurrentBullets = 3;
            // One frame lets the newly added components run before the test acts.
            Host.Frame();

            // Three consumptions empty a clip of three exactly.
            for (int i = 0; i < 3; ++i)
            {
                Assert.True(weapon.IsHasAmmo());
                weapon.ConsumeAmmo();
            }
            Assert.False(weapon.IsHasAmmo());
            // IsReloading is set by hand so that the event's clearing of it can be observed.
            soldier.AddData(AICond.IsReloading, true);
            go.SendMessage("ReloadFinished");   // the reload clip's animation event
            Assert.Equal(3, weapon.CurrentBullets);
            Assert.False(soldier.WorldData[AICond.IsReloading]);

            // HumanComponent found the AnimatorComponent as its IAnimatorComponent.
            human.Call(E_EVT.OnCrossFade, "Run_1");
            Assert.Equal("Run_1", animator.currentState);
            human.Call(E_EVT.OnNpcDie, true, Vector3.back);
            Assert.True(anim.IsDead);
            Assert.True(anim.ForceDirection == Vector3.back);
            // OnReBorn on the inactive object reactivates it, clears IsDead and returns the
            // animator to Idle.
            go.SetActive(false);
            human.Call(E_EVT.OnReBorn);
            Assert.True(go.activeSelf);
            Assert.False(anim.IsDead);
            Assert.Equal("Idle", animator.currentState);
        }

        [Fact]
        public void Equipment_SwitchesByPriority_AndClipEventsWalkItsAnimationChains()
        {
            var player = new GameObject("Player");
            Animator animator = player.AddComponent<Animator>();
            AnimatorComponent events = player.AddComponent<AnimatorComponent>();
            Equipment gun = Gun(player);
            // Each AnimationData gives a priority, a bool and its clip chain: Fire alone, Reload
            // then ReloadEnd, and PutDown then TakeOut for Switch, the only one with true.
            gun.AddAniData("Fire", new AnimationData(2, false, "Fire"));
            gun.AddAniData("Reload", new AnimationData(1, false, "Reload", "ReloadEnd"));
            gun.AddAniData("Switch", new AnimationData(0, true, "PutDown", "TakeOut"));
            int swaps = 0;
            // The game answers each clip's PlayAction event by moving the chain on.
            events.DeclareMethod(E_EVT.OnAniPlayActionCallBack, args =>
            {
                gun.PlayNextAnimation((string)args[0], () => swaps++);
                return null;
            });

            // An action with no data is refused, while Reload can be chosen because nothing is
            // playing.
            Assert.False(gun.SwitchAction("Jump"));
            Assert.True(gun.SwitchAction("Reload"));
            gun.PlayAnimation();
            Assert.Equal("Reload", animator.currentState);
            Assert.True(gun.IsPlaying);
            Assert.False(gun.SwitchAction("Fire"));        // priority 2 may not cut into 1
            // The refusal is logged exactly once, with both action names and their priorities.
            Assert.Equal(1, Count(LogType.Log, "SwitchAction Reload'priority=1 < Fire'priority=2"));

            // A PlayAction event for the clip now playing moves the chain on to ReloadEnd.
            player.SendMessage("PlayAction", "Reload");
            Assert.Equal("ReloadEnd", animator.currentState);
            player.SendMessage("PlayAction", "Reload");    // not the clip playing now: ignored
            Assert.Equal("ReloadEnd", animator.currentState);
            // The weapon is hidden first so the test can see the end of the chain show it again.
            gun.WeaponObject.SetActive(false);
            player.SendMessage("PlayAction", "ReloadEnd"); // end of the chain: gun shown, chain reset
            Assert.True(gun.WeaponObject.activeSelf);
            Assert.False(gun.IsPlaying);
            // After the reset, another ReloadEnd event leaves the animator where it was.
            player.SendMessage("PlayAction", "ReloadEnd");
            Assert.Equal("ReloadEnd", animator.currentState);

            Assert.True(gun.SwitchAction("Fire"));
            gun.PlayAnimation();
            Assert.True(gun.SwitchAction("Switch"));       // priority 0 cuts into 2
            // The cut stops the current chain, so IsPlaying stays false until PlayAnimation starts
            // Switch at PutDown.
            Assert.False(gun.IsPlaying);
            gun.PlayAnimation();
            Assert.Equal("PutDown", animator.currentState);
            player.SendMessage("PlayAction", "PutDown");   // switch data swaps the gun before TakeOut
            // The callback given to PlayNextAnimation runs once, at the end of PutDown, before
            // TakeOut plays.
            Assert.Equal(1, swaps);
            Assert.Equal("TakeOut", animator.currentState);
        }

        // ---- the player ----

        [Fact]
        public void Player_IdlesUntilKeysMoveIt_ThenRuns_StandsOnTheGround_JumpsAndLands_DrivesItsArms()
        {
            // Stored data goes to a unique temp path. Entry is added on Main after a PanleMgr
            // object exists, and three frames pass before the ground and the player are made.
            Host.PersistentDataPath = Path.Combine(Path.GetTempPath(), "gameplay-" + Guid.NewGuid().ToString("N"));
            AppConst.IsDebugMode = true;
            new GameObject("PanleMgr");
            new GameObject("Main").AddComponent<Entry>();
            Host.Frames(3);
            CapsuleCollider ground = new GameObject("Ground").AddComponent<CapsuleCollider>();
            ground.direction = 2;               // a beam along z whose top is at y = 0
            ground.radius = 10f;
            ground.height = 40f;
            // A centre at y -10 with radius 10 puts the top at y 0, and the length of 40 along z
            // spans the whole run.
            ground.transform.position = new Vector3(0f, -10f, 0f);

            var player = new GameObject("Player");
            // The player starts 0.5 above the ground.
            player.transform.position = new Vector3(0f, 0.5f, 0f);
            player.AddComponent<CharacterController>();
            FPSInputComponent input = player.AddComponent<FPSInputComponent>();
            PlayerComponent human = player.AddComponent<PlayerComponent>();
            var arms = new GameObject("Arms");
            arms.transform.SetParent(player.transform, false);
            Animator animator = arms.AddComponent<Animator>();
            arms.AddComponent<AnimatorComponent>();
            // After PlayerComponent is added, Entry's G_P.PlayerGameObject holds the player
            // object.
            Assert.Same(player, Entry.Inst.GP(G_P.PlayerGameObject).Value);   // for the enemies to find
            // 'StateIdle' is logged once per frame while idle, so three frames add three messages.
            int before = Count(LogType.Log, "StateIdle");
            Host.Frames(3);
            Assert.Equal(before + 3, Count(LogType.Log, "StateIdle"));
            Assert.Equal(0f, player.transform.position.z);
            human.Call(E_EVT.OnCrossFade, "Fire");
            Assert.Equal("Fire", animator.currentState);

            Host.SetAxis("Vertical", 1f);       // the keys
            // Of these six frames only one more logs StateIdle, and z reaches 0.5.
            Host.Frames(6);
            Assert.Equal(before + 4, Count(LogType.Log, "StateIdle"));   // Run took Idle's place
            Assert.Equal(0.5f, player.transform.position.z, 3);
            // With the key released, ten frames let the controller come to rest on the ground.
            Host.SetAxis("Vertical", 0f);
            Host.Frames(10);
            Assert.Equal(0.08f, player.transform.position.y, 3);        // settled skinWidth above the ground

            // Pressing Jump lifts the player above y 1 within ten frames.
            Host.PressKey("Jump");
            Host.Frames(10);
            Assert.True(player.transform.position.y > 1f);
            Host.Platform = RuntimePlatform.Android;                     // the joystick carries it on
            // On Android, input.Direction moves the player in place of the axes. Forward carries
            // it to z 8 while it falls back to 0.08 within 90 frames.
            input.Direction = Vector3.forward;
            Host.Frames(90);
            Assert.Equal(0.08f, player.transform.position.y, 3);        // landed
            Assert.Equal(8f, player.transform.position.z, 3);
        }

        [Fact]
        public void Player_KeysMoveAlongTheBodyTurnedByMouseX_CameraPitchClamped_InAllThreeModes()
        {
            var body = new GameObject("Player");
            body.AddComponent<CharacterController>();
            body.AddComponent<FPSInputComponent>();
            body.AddComponent<MouseLookComponent>();    // MouseX
            var head = new GameObject("Camera");
            head.transform.SetParent(body.transform, false);
            // The camera child gets its own MouseLookComponent set to MouseY, so it handles pitch
            // while the body's component handles yaw.
            MouseLookComponent pitch = head.AddComponent<MouseLookComponent>();
            pitch.axes = MouseLookComponent.RotationAxes.MouseY;

            // In one frame, Mouse X 30 turns the body to 90 degrees of yaw and Mouse Y 10 pitches
            // the head to 30, each three times its axis value.
            Host.SetAxis("Mouse X", 30f);
            Host.SetAxis("Mouse Y", 10f);
            Host.Frame();
            Assert.Equal(90f, body.transform.eulerAngles.y, 2);
            Assert.Equal(30f, head.transform.localEulerAngles.x, 2);

            Host.SetAxis("Mouse X", 0f);
            Host.SetAxis("Vertical", 1f);
            // Sixty frames of Vertical 1 move the body 5 along x, its forward after the turn.
            // Mouse Y still reads 10, and the pitch stops at 45.
            Host.Frames(60);
            Assert.Equal(5f, body.transform.position.x, 2);    // forward is +x after the turn
            Assert.Equal(0f, body.transform.position.z, 2);
            Assert.Equal(45f, head.transform.localEulerAngles.x, 2);

            // In MouseXAndY mode the head carries both angles: Mouse X 10 gives 30 of yaw and
            // Mouse Y -40 gives -45 of pitch, both in its localRotation.
            pitch.axes = MouseLookComponent.RotationAxes.MouseXAndY;
            Host.SetAxis("Mouse X", 10f);
            Host.SetAxis("Mouse Y", -40f);
            Host.Frame();
            Assert.True(head.transform.localRotation == Quaternion.Euler(-45f, 30f, 0f));

            // testCamera turns camera and player alike and keeps the stored pitch in its range.
            testCamera look = new GameObject("Look").AddComponent<testCamera>();
            look.player = new GameObject("Body").transform;
            look.speed = 2f;
            look.MaxminAngle = new Vector2(-30f, 60f);
            Host.SetAxis("Mouse X", 5f);
            Host.SetAxis("Mouse Y", 20f);
            Host.Frames(2);
            Assert.True(look.transform.rotation == Quaternion.Euler(60f, 20f, 0f));
            Assert.True(look.player.rotation == look.transform.rotation);
            Host.SetAxis("Mouse Y", -50f);
            Host.Frame();
            Assert.True(look.transform.rotation == Quaternion.Euler(-30f, 30f, 0f));
        }

        // ---- pools and effects ----

        [Fact]
        public void Ammo_FliesToItsEndAndRecyclesItself_TheNextShotReusesIt_NoPrefabNoShot()
        {
            // Bullets are created under GameContext's Root, so a fresh Main object becomes that
            // root.
            GameContext.Instance.Root = new GameObject("Main");
            Transform root = GameContext.Instance.Root.transform;
            Equipment gun = Gun(new GameObject("Player"));
            var shot = new AmmoInfo();
            // SetEquipment takes the prefabs and muzzle from gun; Refresh is given the muzzle, a
            // point 12 units ahead, and the weapon's FireRange.
            shot.SetEquipment(gun);
            Vector3 muzzle = gun.MuzzleObject.transform.position;
            shot.Refresh(muzzle, muzzle + Vector3.forward * 12f, gun.WeaponComponent.FireRange);

            AmmoCreator.CreateAmmo(shot);       // empty pool: a new bullet under the root
            GameObject ammo = root.GetChild(0).gameObject;
            Assert.Equal("bullet", ammo.name);
            // After three frames the bullet is in flight between z 2 and 12; ten more take it to
            // EndPos, where it deactivates itself.
            Host.Frames(3);
            Assert.True(ammo.activeSelf);
            Assert.InRange(ammo.transform.position.z, 2f, 12f);
            Host.Frames(10);
            Assert.False(ammo.activeSelf);
            Near(shot.EndPos, ammo.transform.position);

            // The second shot reuses the inactive bullet with no new child: it is reactivated at
            // the muzzle and faces +x toward its new end.
            shot.Refresh(muzzle, muzzle + Vector3.right * 5f, 100f);
            AmmoCreator.CreateAmmo(shot);       // the pooled bullet flies again
            Assert.Equal(1, root.childCount);
            Assert.True(ammo.activeSelf);
            Near(muzzle, ammo.transform.position);
            Near(Vector3.right, ammo.transform.forward);

            // Without a prefab, CreateAmmo logs one warning and adds nothing.
            shot.Prefab = null;
            AmmoCreator.CreateAmmo(shot);
            Assert.Equal(1, Count(LogType.Warning, "ammoPrefab==null"));
            Assert.Equal(1, root.childCount);
        }

        [Fact]
        public void Effects_PoolPerName_RecycleAfterTheirLifeTime_UnknownNameOrNoPrefabMakesNone()
        {
            Equipment gun = Gun(new GameObject("Player"));
            Transform muzzle = gun.MuzzleObject.transform;
            // The effect takes the flash prefab's name, and after SetEquipment its instance
            // appears under the muzzle at the muzzle's position.
            var flash = new EffectInfo("qiangkou_ef");
            flash.SetEquipment(gun);

            EffectCreator.CreateEffect(flash);
            GameObject fx = muzzle.GetChild(0).gameObject;
            Assert.Equal("qiangkou_ef", fx.name);
            Near(muzzle.position, fx.transform.position);
            // The instance is still active after 145 frames, and ten more frames end its life and
            // deactivate it.
            Host.Frames(145);
            Assert.True(fx.activeSelf);
            Host.Frames(10);                    // past 2.5 s
            Assert.False(fx.activeSelf);

            // Creating the same name again reactivates the pooled instance, so the muzzle still
            // has one child.
            EffectCreator.CreateEffect(flash);
            Assert.True(fx.activeSelf);
            Assert.Equal(1, muzzle.childCount);

            // A different name adds no child, even with a prefab and a parent given.
            EffectCreator.CreateEffect(new EffectInfo("baozha_ef") { Prefab = flash.Prefab, Parent = muzzle });
            Assert.Equal(1, muzzle.childCount);
            // Clearing the prefab makes CreateEffect log one 'Prefab==null' warning.
            flash.Prefab = null;
            EffectCreator.CreateEffect(flash);
            Assert.Equal(1, Count(LogType.Warning, "Prefab==null"));
        }

        [Fact]
        public void Lines_GoUnderTheRoot_CrossHairGrowsWhilePressedAndShrinksBack_GLDraws()
        {
            GameContext.Instance.Root = new GameObject("Main");
            // The first line runs from the origin to z 30 under the root, with its end width held
            // to 0.05.
            LineRenderCreator.CreateOne(Vector3.zero, new Vector3(0f, 0f, 30f), 100f);
            Transform root = GameContext.Instance.Root.transform;
            LineRenderer far = root.GetChild(0).GetComponent<LineRenderer>();
            Near(new Vector3(0f, 0f, 30f), far.GetPosition(1));
            Assert.Equal(0.05f, far.endWidth, 4);     // 0.3 clamped
            // A new line takes the place of the one before.
            LineRenderCreator.CreateOne(Vector3.zero, new Vector3(0f, 0f, 3f), 100f);
            // After one frame the root still holds a single child: the 3-unit line, with end width
            // 0.03 and start width 0.02.
            Host.Frame();
            Assert.Equal(1, root.childCount);
            LineRenderer near = root.GetChild(0).GetComponent<LineRenderer>();
            Assert.Equal(0.03f, near.endWidth, 4);
            Assert.Equal(0.02f, near.startWidth, 4);

            var hair = new GameObject("CrossHair", typeof(RectTransform));
            RectTransform rect = hair.GetComponent<RectTransform>();
            rect.sizeDelta = new Vector2(100f, 100f);
            // CrossHairBehaviour resizes the 100x100 rect; at rest it reads 0.75 of 75, that is
            // 56.25.
            CrossHairBehaviour cross = hair.AddComponent<CrossHairBehaviour>();
            Host.Frames(10);
            Assert.Equal(0.75f * 75f, rect.sizeDelta.x, 3);   // at rest
            // Three presses before one frame give 150 scaled by 0.75, i.e. 112.5. Five frames
            // later it reads 1.25 of 75, i.e. 93.75, and twenty more bring it back to the rest
            // size.
            for (int i = 0; i < 3; ++i) cross.IsPressed = true;
            Host.Frame();
            Assert.Equal(150f * 0.75f, rect.sizeDelta.x, 3);
            Host.Frames(5);
            Assert.Equal(1.25f * 75f, rect.sizeDelta.x, 3);
            Host.Frames(20);
            Assert.Equal(0.75f * 75f, rect.sizeDelta.y, 3);

            // Drawing sets the Material colour to each shape's colour and leaves GL.wireframe off.
            MyOpenGL gl = new GameObject("GL").AddComponent<MyOpenGL>();
            gl.Material = new Material(Shader.Find("Unlit/Color"));
            gl.DrawRect(new Rect(10f, 10f, 100f, 50f), Color.green);
            Assert.Equal(Color.green, gl.Material.color);
            gl.DrawScreenEllipse(new Vector2(50f, 50f), 20f, 10f, Color.red);
            Assert.Equal(Color.red, gl.Material.color);
            Assert.False(GL.wireframe);
        }

        // ---- entity makers and the systems' groups ----

        [Fact]
        public void Makers_GiveEntitiesThatTheSystemsGroupsHold()
        {
            GameContext ctx = GameContext.Instance;
            // The robot, terrain, player entity and Lua component are all made through the game's
            // makers on GameContext.Instance.
            IEntity robot = EntityCreator.CreateRedRobot();
            IEntity terrain = new SceneCreator().CreateTerrian();
            IEntity player = ctx.CreateEntity(new GameObject("Player"));
            player.AddComponent<CharacterController>();
            player.AddComponent<FPSInputComponent>();
            player.AddComponent<CampComponent>();
            LuaComponent lua = LuaCreator.CreateLuaComponent("Nobody");
            // Which of the three the group for one component (equal matchers share one group) holds.
            Func<Type, IEntity[]> held = t => new[] { robot, terrain, player }
                .Where(e => ctx.GetGroup(Matcher.AllOf(t.FullName)).GetEntities().Contains(e)).ToArray();

            // The robot carries NavMeshAgent, BodyComponent and DestroyComponent. held lists, in
            // robot, terrain, player order, those found in each component's group.
            Assert.True(robot.IsHasComponents(new[] { typeof(NavMeshAgent).FullName, typeof(BodyComponent).FullName, typeof(DestroyComponent).FullName }));
            Assert.Equal(new[] { robot, terrain }, held(typeof(ResourceComponent)));    // ResourceSystem
            Assert.Equal(new[] { robot, terrain }, held(typeof(TransformComponent)));   // MovementSystem
            Assert.Equal(new[] { player }, held(typeof(FPSInputComponent)));            // InputSystem
            Assert.Equal(new[] { player }, held(typeof(CampComponent)));                // CampSystem, WeaponSystem
            // CreateLuaComponent puts an entity with an EventComponent into the context.
            Assert.Contains(lua.Entity, ctx.GetEntities());
            Assert.True(lua.Entity.IsHasComponent(typeof(EventComponent).FullName));
        }

        // ---- logging ----

        [Fact]
        public void ScriptLog_TagsItsLines_WhichReachTheLogAndTheConsole()
        {
            // The console is created before any logging, and its HTML includes both a Log line and
            // an Exception line.
            MyConsole console = new GameObject("Console").AddComponent<MyConsole>();
            // Each call formats its arguments and adds a tag: '[Scripts][Lua]' for LuaLog and
            // LuaError, '[Scripts][GameState]' for StateLog, and '[Scripts]' alone for Warn and
            // Exception.
            ScriptLog.Inst.LuaLog("hp={0}", 3);
            ScriptLog.Inst.StateLog("Battle");
            ScriptLog.Inst.Warn("low {0}", "ammo");
            ScriptLog.Inst.LuaError("boom");
            ScriptLog.Inst.Exception("bad {0}", 1);

            Assert.Equal(1, Count(LogType.Log, "[Scripts][Lua]hp=3"));
            Assert.Equal(1, Count(LogType.Log, "[Scripts][GameState]Battle"));
            Assert.Equal(1, Count(LogType.Warning, "[Scripts]low ammo"));
            Assert.Equal(1, Count(LogType.Error, "[Scripts][Lua]boom"));
            Assert.Equal(1, Count(LogType.Exception, "[Scripts]bad 1"));
            string html = console.GetHtmlForLog();
            Assert.Contains("[Scripts][Lua]hp=3", html);
            Assert.Contains("[Scripts]bad 1", html);
        }
    }
}
