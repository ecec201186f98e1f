/*
 * Tests drive TweenHelper from Lua through an XLua environment. The tweens' callbacks write into
 * Lua globals, and the test reads them back after stepping frames. xUnit builds a fresh instance
 * for each test, so each test gets its own LuaEnv with the Prelude loaded and Host reset, and
 * Dispose releases that environment afterwards.
 */
using System;
using System.Linq;
using UnityEngine;
using XLua;
using Xunit;

namespace Game.Tests
{
    // Scripts.TweenHelper as Lua uses it: CS.Scripts.TweenHelper through its wrap, with the
    // tweens advanced by the host's frames (1/60 s each).
    public class TweenTests : IDisposable
    {
        /// <summary>
        /// A rising tween never goes down on its own, so a drop in the recorded value marks a loop
        /// or sequence restarting. The ends and got fields count completions and keep the argument
        /// a completion passed.
        /// </summary>
        const string Prelude = @"
            H = CS.Scripts.TweenHelper
            -- a callback that keeps the last value, how many came and how often one fell back
            function rec()
                local r = { n = 0, drops = 0, ends = 0 }
                r.cb = function(v)
                    if r.n > 0 and v < r.last then r.drops = r.drops + 1 end
                    r.last = v
                    r.n = r.n + 1
                end
                r.endcb = function(o) r.ends = r.ends + 1; r.got = o end
                return r
            end";

        readonly LuaEnv env;

        public TweenTests()
        {
            Host.Reset();
            env = new LuaEnv();
            env.DoString(Prelude);
        }

        public void Dispose()
        {
            env.Dispose();
        }

        double[] Read(string exprs)
        {
            return env.DoString("return " + exprs).Select(v => v == null ? double.NaN : Convert.ToDouble(v)).ToArray();
        }

        [Fact]
        public void TweenFloatFromLuaRisesToTheEndAndCompletesOnce()
        {
            env.DoString(@"
                obj = CS.UnityEngine.GameObject('target')
                a = rec()
                local t = H.TweenFloat(0, 10, 1, a.cb, obj)
                H.OnComplete(t, a.endcb)
                lin, quad = rec(), rec()
                H.SetEase(H.TweenFloat(0, 10, 1, lin.cb, obj), CS.DG.Tweening.Ease.Linear)
                H.SetEase(H.TweenFloat(0, 10, 1, quad.cb, obj), CS.DG.Tweening.Ease.InQuad)
                local V3 = CS.UnityEngine.Vector3
                H.TweenVector3(V3(0, 0, 0), V3(2, 4, 6), 1, function(v) vx, vz = v.x, v.z end, obj)");

            // 30 frames is half of the one-second duration, and each frame gives one callback.
            Host.Frames(30);
            double[] half = Read("a.n, a.last, a.drops, a.ends, lin.last, quad.last, vx, vz");
            Assert.Equal(30, half[0]);
            Assert.InRange(half[1], 0.1, 9.9);
            Assert.Equal(0, half[2]);
            Assert.Equal(0, half[3]);
            Assert.Equal(5, half[4], 1);    // Linear is halfway at half time
            Assert.Equal(2.5, half[5], 1);  // InQuad a quarter
            // The vector runs from the origin to (2, 4, 6), so z stays three times x at every
            // step.
            Assert.Equal(half[7], 3 * half[6], 3);
            Assert.InRange(half[6], 0.1, 1.9);

            // After 70 frames, which is past the 60 the tween needs, the count stays at 60, the
            // value ends exactly at 10 and completion fires once.
            Host.Frames(40);
            double[] end = Read("a.n, a.last, a.drops, a.ends, vx, vz");
            Assert.Equal(60, end[0]);       // one value per frame, none after the end
            Assert.Equal(10, end[1]);
            Assert.Equal(0, end[2]);
            Assert.Equal(1, end[3]);
            Assert.Equal(new double[] { 2, 6 }, end.Skip(4));
        }

        [Fact]
        public void SetDelayHoldsTheStart()
        {
            env.DoString(@"
                a = rec()
                H.SetDelay(H.TweenFloat(0, 10, 1, a.cb, nil), 0.5)");

            // 25 frames is under the 0.5 s delay of 30 frames, so no value has arrived yet.
            Host.Frames(25);
            Assert.Equal(0, Read("a.n")[0]);

            Host.Frames(30);                // 0.42 s into the tween
            Assert.InRange(Read("a.last")[0], 0.1, 9.9);

            // After 95 frames in total, past 1.5 s, the tween has finished at 10.
            Host.Frames(40);
            Assert.Equal(10, Read("a.last")[0]);
        }

        [Fact]
        public void SetLoopsRunsTheTweenAgain()
        {
            env.DoString(@"
                restart, incr, seqv = rec(), rec(), rec()
                local t = H.TweenFloat2(0, 10, 0.5, restart.cb, restart.endcb, nil)
                H.SetLoops(t, 2)
                H.SetLoops(H.TweenFloat(0, 10, 0.5, incr.cb, nil), 2, true)
                s = CS.DG.Tweening.DOTween.Sequence()
                s:Append(H.TweenFloat(0, 10, 0.5, seqv.cb, nil))
                H.SetLoopsForSequence(s, 3, false)
                H.OnCompleteForSequence(s, seqv.endcb, nil)");

            Host.Frames(45);
            // At 0.75 s the restarting tween is in its second loop, having dropped once, and has
            // not completed.
            Assert.Equal(new double[] { 1, 0 }, Read("restart.drops, restart.ends"));
            Assert.InRange(Read("incr.last")[0], 10.1, 19.9);   // the second loop goes on from 10

            Host.Frames(60);
            // By 1.75 s every tween has finished, and completion fires once after the last loop
            // rather than once per loop.
            Assert.Equal(new double[] { 1, 10, 1 }, Read("restart.drops, restart.last, restart.ends"));
            Assert.Equal(new double[] { 0, 20 }, Read("incr.drops, incr.last"));
            Assert.Equal(new double[] { 2, 10, 1 }, Read("seqv.drops, seqv.last, seqv.ends"));
        }

        [Fact]
        public void CompletionCallbacksGetTheTargetOnceAtTheEnd()
        {
            env.DoString(@"
                obj = CS.UnityEngine.GameObject('target')
                a, b = rec(), rec()
                H.OnComplete(H.TweenFloat(0, 1, 0.5, a.cb, obj), a.endcb, obj)
                s = CS.DG.Tweening.DOTween.Sequence()
                s:Append(H.TweenFloat(0, 1, 0.25, b.cb, nil))
                H.SetDelayForSequence(s, 0.25)
                H.SetTargetForSequence(s, obj)
                H.OnCompleteForSequence(s, b.endcb, obj)");

            Host.Frames(20);
            Assert.Equal(new double[] { 0, 0 }, Read("a.ends, b.ends"));
            Assert.InRange(Read("b.last")[0], 0.01, 0.99);     // the sequence's tween has begun

            Host.Frames(30);
            Assert.Equal(new double[] { 1, 1 }, Read("a.ends, b.ends"));
            // Both completion callbacks receive the same GameObject that was passed as their
            // target.
            object[] got = env.DoString("return obj, a.got, b.got");
            Assert.Same(got[0], got[1]);
            Assert.Same(got[0], got[2]);

            // Ten more frames add no completions, so each callback fires only once.
            Host.Frames(10);
            Assert.Equal(new double[] { 1, 1 }, Read("a.ends, b.ends"));
        }
    }
}
