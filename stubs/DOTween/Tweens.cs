// Stand-in for DG.Tweening (DOTween): tweens, sequences, eases and loops, advanced by the frame loop through one
// hidden "[DOTween]" GameObject whose MonoBehaviour updates every active tween by Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutSine, OutQuad, InBack, OutBack }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast, FastBeyond360 }

    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();
    }

    public abstract class Tween
    {
        internal float duration, elapsed, at, lastTime = -1f;
        internal int createdFrame;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal TweenCallback onComplete;
        internal bool active = true, playing = true, nested, completed;

        internal Tween(Ease ease)
        {
            this.ease = ease;
            DOTweenDriver.Add(this);
        }

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * Math.Max(loops, 1);
        internal virtual bool TargetDead => false;

        // Applies the eased fraction `e`.
        internal abstract void Render(float e);

        // Puts the tween at `time` seconds from its start (loops included).
        internal void Goto(float time)
        {
            if (time == lastTime) return;
            lastTime = time;
            int loop = 0;
            float pos = duration;
            if (duration > 0f)
            {
                if (time >= FullDuration) loop = Math.Max(loops, 1) - 1;
                else { loop = (int)(time / duration); pos = time - loop * duration; }
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) pos = duration - pos;
            Render(duration > 0f ? Evaluate(ease, pos / duration) : 1f);
        }

        internal void Advance(float dt)
        {
            if (TargetDead) { active = false; return; }
            elapsed += dt;
            Goto(elapsed);
            if (elapsed >= FullDuration) Finish();
        }

        internal void Finish()
        {
            active = false;
            if (completed) return;
            completed = true;
            onComplete?.Invoke();
        }

        internal static float Evaluate(Ease ease, float f)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.OutSine: return (float)Math.Sin(f * Math.PI / 2);
                case Ease.OutQuad: return f * (2f - f);
                case Ease.InBack: return f * f * ((s + 1f) * f - s);
                case Ease.OutBack: f -= 1f; return f * f * ((s + 1f) * f + s) + 1f;
                default: return f;
            }
        }
    }

    // A tween of one Vector3 property of a transform; the start value is read when it first runs.
    public sealed class Tweener : Tween
    {
        readonly Transform target;
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly Func<Vector3, Vector3> endFrom;
        Vector3 start, change;
        bool begun;

        internal Tweener(Transform target, float duration, Func<Vector3> getter, Action<Vector3> setter, Func<Vector3, Vector3> endFrom)
            : base(Ease.OutQuad)
        {
            this.target = target;
            this.duration = duration;
            this.getter = getter;
            this.setter = setter;
            this.endFrom = endFrom;
        }

        internal override bool TargetDead => target == null;

        internal override void Render(float e)
        {
            if (target == null) return;
            if (!begun)
            {
                begun = true;
                start = getter();
                change = endFrom(start) - start;
            }
            setter(start + change * e);
        }
    }

    public sealed class Sequence : Tween
    {
        internal readonly List<Tween> items = new List<Tween>();
        internal float lastAt;

        internal Sequence() : base(Ease.Linear) { }

        internal override bool TargetDead => items.Count > 0 && items.TrueForAll(c => c.TargetDead);

        internal void Add(Tween t, float at)
        {
            t.nested = true;
            t.at = lastAt = at;
            duration = Math.Max(duration, at + t.FullDuration);
            items.Add(t);
        }

        // Children that ended are put on their end, children not reached yet (but run before: loops, yoyo)
        // back on their start, latest first, then the running ones, so the right child wins a shared property.
        internal override void Render(float e)
        {
            float t = e * duration;
            foreach (var c in items)
                if (t >= c.at + c.FullDuration) Place(c, c.FullDuration);
            for (int i = items.Count - 1; i >= 0; i--)
                if (t < items[i].at && items[i].lastTime >= 0f) Place(items[i], 0f);
            foreach (var c in items)
                if (t >= c.at && t < c.at + c.FullDuration) Place(c, t - c.at);
        }

        static void Place(Tween c, float time)
        {
            c.Goto(time);
            if (time >= c.FullDuration) c.Finish();
        }
    }

    // The hidden driver: created on the first tween, updated by the frame loop like any MonoBehaviour.
    internal sealed class DOTweenDriver : MonoBehaviour
    {
        static DOTweenDriver s_Instance;
        static readonly List<Tween> s_Tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            if (s_Instance == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                s_Instance = go.AddComponent<DOTweenDriver>();
            }
            t.createdFrame = Time.frameCount;
            s_Tweens.Add(t);
        }

        // Tweens start on the frame after they were made; tweens made or killed meanwhile are picked up next frame.
        void Update()
        {
            float dt = Time.deltaTime;
            foreach (var t in s_Tweens.ToArray())
                if (t.active && t.playing && !t.nested && Time.frameCount > t.createdFrame) t.Advance(dt);
            s_Tweens.RemoveAll(t => !t.active || t.nested);
        }
    }
}
