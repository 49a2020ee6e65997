// Small working replacement for DOTween (DG.Tweening): the tweens that the scripts in src/ make,
// advanced every frame by a behaviour of its own. Written from those callers only.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InOutSine, OutQuad }

    public enum LoopType { Yoyo }

    public class Tweener
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly Vector3 end;
        readonly float duration;
        Vector3 start;
        float elapsed;
        bool started, paused, complete, killed, autoKill = true;
        int loops = 1;
        Ease ease = Ease.OutQuad;
        TweenCallback onComplete;

        internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.end = end;
            this.duration = duration;
            TweenRunner.Add(this);
        }

        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
        public Tweener SetAutoKill(bool autoKillOnCompletion) { autoKill = autoKillOnCompletion; return this; }
        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        // A count of -1 loops forever; each loop after the first runs back the other way (Yoyo).
        public Tweener SetLoops(int loops, LoopType loopType) { this.loops = loops; return this; }
        public Tweener Pause() { paused = true; return this; }
        public Tweener Play() { paused = false; return this; }
        // Stops the tween where it is; the runner drops it on its next update.
        public void Kill() { killed = true; }

        // Takes the start value on the first update; true once the tween is killed, or complete with auto-kill on.
        internal bool Advance(float deltaTime)
        {
            if (killed)
            {
                return true;
            }
            if (paused || complete)
            {
                return false;
            }
            if (!started)
            {
                start = getter();
                started = true;
            }
            elapsed += deltaTime;
            int loop = duration > 0 ? (int)Math.Min(elapsed / duration, int.MaxValue) : int.MaxValue;
            complete = loops >= 0 && loop >= loops;
            if (complete)
            {
                loop = loops - 1;
            }
            float p = complete ? 1 : elapsed / duration - loop;
            if (loop % 2 == 1)
            {
                p = 1 - p;
            }
            setter(Vector3.Lerp(start, end, ease == Ease.Linear ? p : ease == Ease.InOutSine ? (1 - MathF.Cos(MathF.PI * p)) / 2 : p * (2 - p)));
            if (complete)
            {
                onComplete?.Invoke();
            }
            return complete && autoKill;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(() => target.localPosition, v => target.localPosition = v, endValue, duration);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(() => target.position, v => target.position = v, endValue, duration);

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) =>
            new Tweener(() => target.localPosition, v => target.localPosition = new Vector3(v.x, target.localPosition.y, target.localPosition.z), new Vector3(endValue, 0, 0), duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(() => target.localScale, v => target.localScale = v, endValue, duration);
    }

    // Made with the first tween of a scene: advances every tween by Time.deltaTime, in the order they were made.
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner current;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (current == null)
            {
                current = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            }
            current.tweens.Add(tween);
        }

        void Update()
        {
            foreach (var tween in tweens.ToArray())
            {
                if (tween.Advance(Time.deltaTime))
                {
                    tweens.Remove(tween);
                }
            }
        }

        // The scene was cleared: the next tween makes a new runner.
        void OnDisable()
        {
            current = null;
        }
    }
}
