// Stand-in for DG.Tweening's extension methods (DOTween): the Transform shortcuts, tween settings and controls src/ calls.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            new Tweener(t, duration, () => t.position, v => t.position = Snap(v, snapping), s => endValue);

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
            new Tweener(t, duration, () => t.localPosition, v =>
            {
                var p = t.localPosition;
                p.y = snapping ? (float)Math.Round(v.y) : v.y;
                t.localPosition = p;
            }, s => new Vector3(s.x, endValue, s.z));

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            new Tweener(t, duration, () => t.eulerAngles, v => t.eulerAngles = v, s =>
                mode == RotateMode.Fast ? s + new Vector3(Delta(s.x, endValue.x), Delta(s.y, endValue.y), Delta(s.z, endValue.z)) : endValue);

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
            new Tweener(t, duration, () => t.localScale, v => t.localScale = v, s => endValue);

        static Vector3 Snap(Vector3 v, bool snapping) =>
            snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;

        // Shortest signed angle from a to b, in (-180, 180].
        static float Delta(float a, float b)
        {
            float d = (b - a) % 360f;
            return d > 180f ? d - 360f : d <= -180f ? d + 360f : d;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) { s.Add(t, s.duration); return s; }

        public static Sequence Join(this Sequence s, Tween t) { s.Add(t, s.lastAt); return s; }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.lastAt = s.duration;
            s.duration += interval;
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { if (t.active) t.playing = true; return t; }

        public static T Pause<T>(this T t) where T : Tween { t.playing = false; return t; }

        // Stops the tween; with complete = true it first jumps to its end and fires OnComplete.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (!t.active) return;
            if (!complete) { t.active = false; return; }
            if (t.loops >= 0) t.Goto(t.FullDuration);
            t.Finish();
        }
    }
}
