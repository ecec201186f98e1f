// Stand-in for DOTween's Tween, Tweener and Sequence (DG.Tweening): a tween holds its timing
// (delay, duration, loops, loop type, ease) and completion callback; Goto puts it
// at a time since it was played. A Tweener moves one value through a getter and setter, a
// Sequence places appended tweens one after another on its own timeline.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal float delay;
        internal float duration;
        internal int loops = 1;             // -1 loops forever
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal double elapsed;            // seconds since play, the delay included
        internal bool completed;
        internal bool killed;
        internal bool nested;               // appended to a sequence, which drives it

        internal float FullDuration
        {
            get { return delay + duration * loops; }
        }

        internal void Step(float deltaTime)
        {
            elapsed += deltaTime;
            Goto(elapsed);
        }

        // Puts the tween at time t since it was played; runs the completion callback once when
        // t reaches the end of the last loop.
        internal void Goto(double t)
        {
            t -= delay;
            if (t < 0)
                return;                     // the delay holds the start
            if (loops >= 0 && t >= duration * loops)
            {
                Render(loops - 1, 1f);
                if (!completed)
                {
                    completed = true;
                    if (onComplete != null)
                        onComplete();
                }
                return;
            }
            completed = false;
            int loop = (int)Math.Floor(t / duration);
            Render(loop, (float)(t / duration - loop));
        }

        void Render(int loop, float p)
        {
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
                p = 1f - p;
            float eased = EaseCurve.Evaluate(ease, p);
            Apply(loopType == LoopType.Incremental ? loop + eased : eased, eased);
        }

        // progress: eased progress from the start value, whole loops added by Incremental.
        internal abstract void Apply(float progress, float eased);
    }

    public abstract class Tweener : Tween
    {
    }

    internal sealed class TweenerCore<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly T endValue;
        readonly Func<T, T, float, T> lerp;
        bool started;
        T startValue;

        public TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
        }

        internal override void Apply(float progress, float eased)
        {
            if (!started)
            {
                started = true;
                startValue = getter();      // read when the tween starts, after its delay
            }
            setter(lerp(startValue, endValue, progress));
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<Tween> tweens = new List<Tween>();
        readonly List<float> starts = new List<float>();

        internal Sequence()
        {
            ease = Ease.Linear;             // its tweens keep their own eases
        }

        // Adds t at the end of the sequence; the sequence drives it from then on.
        public Sequence Append(Tween t)
        {
            t.nested = true;
            tweens.Add(t);
            starts.Add(duration);
            duration += t.FullDuration;
            return this;
        }

        // The sequence's ease bends its whole timeline; Incremental loops play like Restart.
        internal override void Apply(float progress, float eased)
        {
            double time = eased * duration;
            for (int i = 0; i < tweens.Count; i++)
            {
                if (!tweens[i].killed)
                    tweens[i].Goto(time - starts[i]);
            }
        }
    }
}
