// Stand-in for the DOTween asset (DG.Tweening): tweens run on the player loop from a hidden
// GameObject of their own and move their target from its value at start to the end value.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Only five eases exist here, where DOTween has many more. Every value other than Linear,
    /// InQuad and InOutQuad eases as OutQuad.
    /// </summary>
    public enum Ease
    {
        Unset,
        Linear,
        InQuad,
        OutQuad,
        InOutQuad
    }

    public enum UpdateType
    {
        Normal,
        Late,
        Fixed
    }

    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal float duration;
        internal float delay;
        internal float elapsed;
        internal bool started;
        internal bool killed;
        internal bool completed;
        internal Ease ease = Ease.OutQuad;
        internal object target;
        internal Sequence parent;
        internal TweenCallback onComplete;

        internal virtual void Begin()
        {
        }

        internal abstract void Apply(float t);

        internal float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InQuad:
                    return t * t;
                case Ease.InOutQuad:
                    return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                default:
                    return t * (2 - t);
            }
        }

        // Moves the tween to the given time after its delay; true once it has reached its end.
        internal bool GoTo(float time)
        {
            if (killed || completed)
            {
                return true;
            }
            if (time < 0)
            {
                return false;
            }
            if (!started)
            {
                started = true;
                Begin();
            }
            float t = duration <= 0 ? 1 : Math.Min(1, time / duration);
            Apply(Eased(t));
            if (t >= 1)
            {
                completed = true;
                onComplete?.Invoke();
                return true;
            }
            return false;
        }

        internal bool Step(float deltaTime)
        {
            elapsed += deltaTime;
            return GoTo(elapsed - delay);
        }
    }

    public class Tweener : Tween
    {
        private readonly Func<object> _getter;
        private readonly Action<object> _setter;
        private readonly Func<object, object, float, object> _lerp;
        private readonly object _end;
        private object _start;
        private bool _startFixed;

        internal Tweener(object target, Func<object> getter, Action<object> setter, object end, float duration,
            Func<object, object, float, object> lerp)
        {
            this.target = target;
            _getter = getter;
            _setter = setter;
            _end = end;
            _lerp = lerp;
            this.duration = duration;
            DOTween.Add(this);
        }

        internal override void Begin()
        {
            if (!_startFixed)
            {
                _start = _getter();
            }
        }

        internal override void Apply(float t) => _setter(_lerp(_start, _end, t));

        public Tweener ChangeStartValue(object newStartValue, float newDuration = -1)
        {
            _start = newStartValue;
            _startFixed = true;
            if (newDuration > 0)
            {
                duration = newDuration;
            }
            return this;
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<(float at, Tween tween)> _items = new List<(float, Tween)>();
        private float _lastStart;

        internal Sequence()
        {
            ease = Ease.Linear;
            DOTween.Add(this);
        }

        public Sequence Append(Tween t)
        {
            Adopt(t);
            _lastStart = duration;
            _items.Add((duration, t));
            duration += t.delay + t.duration;
            return this;
        }

        public Sequence Join(Tween t)
        {
            Adopt(t);
            _items.Add((_lastStart, t));
            duration = Math.Max(duration, _lastStart + t.delay + t.duration);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            _lastStart = duration;
            duration += interval;
            return this;
        }

        private void Adopt(Tween t)
        {
            t.parent = this;
            DOTween.Remove(t);
        }

        internal override void Apply(float t)
        {
            float time = t * duration;
            foreach (var (at, tween) in _items)
            {
                if (time >= at)
                {
                    tween.GoTo(time - at - tween.delay);
                }
            }
        }

        internal void KillChildren()
        {
            foreach (var (_, tween) in _items)
            {
                tween.killed = true;
            }
        }
    }

    public static class DOTween
    {
        private static readonly List<Tween> Tweens = new List<Tween>();
        private static DOTweenComponent _runner;

        public static Sequence Sequence() => new Sequence();

        internal static void Add(Tween t)
        {
            if (!_runner)
            {
                Tweens.Clear();
                _runner = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            }
            Tweens.Add(t);
        }

        internal static void Remove(Tween t) => Tweens.Remove(t);

        internal static IEnumerable<Tween> Active => Tweens.ToList();

        internal static void Update(float deltaTime)
        {
            foreach (var t in Tweens.ToList())
            {
                if (t.killed || t.Step(deltaTime))
                {
                    Tweens.Remove(t);
                }
            }
        }
    }

    // The hidden object whose Update runs the tweens, as the real asset's is.
    internal class DOTweenComponent : MonoBehaviour
    {
        private void Update() => DOTween.Update(Time.deltaTime);
    }

    public static class DOVirtual
    {
        /// <summary>
        /// ignoreTimeScale is never read, so the delay follows Time.timeScale, while DOTween by
        /// default lets a delayed call ignore it.
        /// </summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true) =>
            DOTween.Sequence().AppendInterval(delay).OnComplete(callback);
    }

    public static class ShortcutExtensions
    {
        private static object LerpVector(object a, object b, float t) => Vector3.Lerp((Vector3)a, (Vector3)b, t);
        internal static object LerpFloat(object a, object b, float t) => (float)a + ((float)b - (float)a) * t;
        private static object LerpRotation(object a, object b, float t) => Quaternion.Slerp((Quaternion)a, (Quaternion)b, t);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, () => target.localScale, v => target.localScale = (Vector3)v, endValue, duration, LerpVector);

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(Vector3.one * endValue, duration);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
            new Tweener(target, () => target.position.y,
                v => target.position = new Vector3(target.position.x, (float)v, target.position.z), endValue, duration, LerpFloat);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            new Tweener(target, () => target.localPosition.y,
                v => target.localPosition = new Vector3(target.localPosition.x, (float)v, target.localPosition.z), endValue, duration, LerpFloat);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, () => target.localPosition, v => target.localPosition = (Vector3)v, endValue, duration, LerpVector);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) =>
            target.DORotateQuaternion(Quaternion.Euler(endValue), duration);

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, () => target.localRotation, v => target.localRotation = (Quaternion)v,
                Quaternion.Euler(endValue), duration, LerpRotation);

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration) =>
            new Tweener(target, () => target.rotation, v => target.rotation = (Quaternion)v, endValue, duration, LerpRotation);

        // An arc of the given height over each jump that lands on the end value.
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps,
            float duration, bool snapping = false)
        {
            Vector3 start = default;
            // snapping is never read, so positions are not rounded to whole numbers as DOTween
            // rounds them when it is true.
            var move = new Tweener(target, () => start = target.position, v =>
            {
                float t = (float)v;
                float phase = t * numJumps % 1f;
                target.position = Vector3.Lerp(start, endValue, t) + Vector3.up * (4 * jumpPower * phase * (1 - phase));
            }, 1f, duration, (a, b, t) => t);
            move.ease = Ease.Linear;
            var sequence = DOTween.Sequence().Append(move);
            sequence.target = target;
            return sequence;
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            // Besides tweens whose target is this component, this also kills those on its
            // transform, which DOTween's DOKill on a component does not.
            var tweens = DOTween.Active.Where(t => ReferenceEquals(t.target, target) ||
                                                   ReferenceEquals(t.target, target.transform)).ToList();
            foreach (var t in tweens)
            {
                t.Kill(complete);
            }
            return tweens.Count;
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFillAmount(this Image target, float endValue, float duration) =>
            new Tweener(target, () => target.fillAmount, v => target.fillAmount = (float)v, endValue, duration,
                ShortcutExtensions.LerpFloat);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        /// <summary>
        /// Both arguments are ignored, so every tween runs in Update on scaled time, where DOTween
        /// would move it to late or fixed update or to unscaled time.
        /// </summary>
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate) where T : Tween => t;

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        // A killed tween stops where it is and does not call OnComplete, unless complete is asked.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t.killed || t.completed)
            {
                return;
            }
            if (complete)
            {
                t.GoTo(float.MaxValue);
            }
            t.killed = true;
            (t as Sequence)?.KillChildren();
            DOTween.Remove(t);
        }
    }
}
