/*
 * Drives Lua chunks through a LuaEnv and checks what crosses the boundary: C# objects and events
 * reached through CS, Vector3 turned into a Lua table and back, and errors moving in either
 * direction. xUnit builds a fresh instance for each test, so the constructor resets Host before
 * any Lua runs and Dispose releases that test's LuaEnv. Each chunk returns several values, and
 * DoString hands them back as one object array that the asserts read by position.
 */
using System;
using UnityEngine;
using XLua;
using Xunit;

namespace Game.Tests
{
    // Lua code reaching the game's classes through CS, the registered wraps in
    // src/XLua/CSObjectWrap and reflection, with errors crossing both ways.
    public class LuaBindingTests : IDisposable
    {
        /// <summary>
        /// Created with the instance, so every test gets its own Lua state and nothing a chunk
        /// defines reaches the next test.
        /// </summary>
        readonly LuaEnv _Env = new LuaEnv();

        public LuaBindingTests()
        {
            Host.Reset();
        }

        public void Dispose()
        {
            _Env.Dispose();
        }

        [Fact]
        public void LuaSubscribesToAGroupThroughTheGroupWrap_AndSeesEntitiesAdded()
        {
            // before stays 0 because DestroyComponent alone does not match AllOf on
            // TerrainComponent, and seen becomes 1 once TerrainComponent is added. After the '-'
            // call, e2 joining the group adds nothing, so #added is still 1 and added[1] is e
            // itself.
            object[] r = _Env.DoString(@"
                local ctx = CS.Scripts.GameContext.Instance
                local group = ctx:GetGroup(CS.GameMain.ECS.Matcher.AllOf('Scripts.TerrainComponent'))
                local added = {}
                local onAdded = function(sender, args) added[#added + 1] = args.Entity end
                group:OnEntityAdded('+', onAdded)

                local e = ctx:CreateEntity(CS.UnityEngine.GameObject('lua_terrain'))
                e:AddComponent(typeof(CS.Scripts.DestroyComponent))
                local before = #added
                e:AddComponent(typeof(CS.Scripts.TerrainComponent))
                local seen = #added

                -- the same Lua function gives the same delegate, so '-' takes it off again
                group:OnEntityAdded('-', onAdded)
                local e2 = ctx:CreateEntity(nil)
                e2:AddComponent(typeof(CS.Scripts.TerrainComponent))

                -- an operation other than '+'/'-' is refused by the wrap itself
                local ok, err = pcall(group.OnEntityAdded, group, '*', onAdded)
                e:Destory()
                e2:Destory()
                return before, seen, #added, added[1] == e, ok, err
            ", "group");

            Assert.Equal(0, r[0]);
            Assert.Equal(1, r[1]);
            Assert.Equal(1, r[2]);
            Assert.Equal(true, r[3]);
            Assert.Equal(false, r[4]);
            // pcall yields false plus the message the wrap raises for an operation string other
            // than '+' or '-'.
            Assert.Contains("invalid arguments to GameMain.ECS.IGroup.OnEntityAdded!", (string)r[5]);
        }

        [Fact]
        public void FeatureVariablesAndMethodsWorkFromLuaThroughTheFeatureWrap()
        {
            // The handler fires once, for 10 to 7. After Unbind the change to 3 is silent, so
            // changes holds only 'hp:10>7'. Invoke runs the declared Lua function with 2 and 5,
            // leaving total at 7.
            object[] r = _Env.DoString(@"
                local f = CS.GameMain.ECS.Feature('LuaFeature')
                local changes = {}
                local onHp = function(id, old, new) changes[#changes + 1] = id .. ':' .. old .. '>' .. new end
                f:DeclareVariable('hp', 10)
                f:Bind('hp', onHp)
                f:ModifyVariable('hp', 7)
                f:Unbind('hp', onHp)
                f:ModifyVariable('hp', 3)

                local total
                f:DeclareMethod('sum', function(a, b) total = a + b return total end)
                f:Invoke('sum', 2, 5)
                return f:GetVariableValue('hp'), table.concat(changes, ','), total,
                    f.VariableContainer.Module, f:GetMethod('sum') ~= nil
            ", "feature");

            Assert.Equal(3, r[0]);
            Assert.Equal("hp:10>7", r[1]);
            Assert.Equal(7, r[2]);
            Assert.Equal("LuaFeature", r[3]);
            Assert.Equal(true, r[4]);
        }

        [Fact]
        public void CSharpExceptionInAWrappedCall_IsCaughtByPcallWithItsMessage()
        {
            // With VariableContainer set to nil, GetVariable throws inside the wrap, and pcall
            // receives the exception as a Lua error. Calling the TweenHelper type fails in the
            // same way, because Lua has no constructor to reach.
            object[] r = _Env.DoString(@"
                local f = CS.GameMain.ECS.Feature('Broken')
                f.VariableContainer = nil
                local ok, err = pcall(f.GetVariable, f, 'hp')
                local ctorOk, ctorErr = pcall(CS.Scripts.TweenHelper)
                return ok, err, ctorOk, ctorErr, f:GetMethod('none') == nil
            ", "exception");

            Assert.Equal(false, r[0]);
            Assert.Contains("c# exception:System.NullReferenceException", (string)r[1]);
            Assert.Contains("GameMainECSIFeatureWrap._m_GetVariable", (string)r[1]);
            Assert.Equal(false, r[2]);
            Assert.Contains("Scripts.TweenHelper does not have a constructor!", (string)r[3]);
            // the failed calls left the state usable
            Assert.Equal(true, r[4]);
        }

        [Fact]
        public void WanderActionWrap_ConvertsVector3BothWays()
        {
            // The table with x, y and z becomes a Vector3 on assignment. Reading NewDest back
            // gives fields that sum to 1 + 2 + 3 = 6.
            object[] r = _Env.DoString(@"
                local w = CS.Scripts.WanderAction()
                w.NewDest = { x = 1, y = 2, z = 3 }
                local d = w.NewDest
                return w, d.x + d.y + d.z
            ", "wander");

            Assert.Equal(new Vector3(1, 2, 3), ((Scripts.WanderAction)r[0]).NewDest);
            // The sum reaches C# as a double, so it is compared with 6.0.
            Assert.Equal(6.0, r[1]);
        }

        [Fact]
        public void LuaErrorsSurfaceInCSharp_AndTheSameEnvKeepsWorking()
        {
            // The chunk name given to DoString appears in the message as [string "..."] followed
            // by the failing line.
            LuaException syntax = Assert.Throws<LuaException>(() => _Env.DoString("local x = ", "syntax"));
            Assert.Contains("[string \"syntax\"]:1:", syntax.Message);

            LuaException runtime = Assert.Throws<LuaException>(() => _Env.DoString("local t = nil\nreturn t.x", "runtime"));
            Assert.Contains("[string \"runtime\"]:2: attempt to index a nil value", runtime.Message);

            // a C# exception nobody catches in Lua reaches C# with its own message
            LuaException fromCs = Assert.Throws<LuaException>(() =>
                _Env.DoString("local f = CS.GameMain.ECS.Feature('x') f.MethodContainer = nil f:GetMethod('m')", "uncaught"));
            Assert.Contains("NullReferenceException", fromCs.Message);

            // After three failed chunks the same LuaEnv still runs code. A returned Lua function
            // can be called from C#, and its two results arrive as one array.
            Assert.Equal(42, _Env.DoString("return 40 + 2")[0]);
            LuaFunction twice = (LuaFunction)_Env.DoString("return function(a) return a * 2, 'done' end")[0];
            Assert.Equal(new object[] { 14, "done" }, twice.Call(7));
        }
    }
}
