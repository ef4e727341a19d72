// Small working replacement for the DOTween tweening library: tweens of transforms on game time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutQuad
    }

    public enum RotateMode
    {
        Fast,
        FastBeyond360
    }

    public class Tweener
    {
        internal Transform target;
        internal float duration, delay, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal Action begin;
        internal Action<float> apply;
        internal TweenCallback onComplete;
        internal bool began, paused;

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        public void Pause()
        {
            paused = true;
        }

        // Advances the tween; true when it has ended.
        internal bool Step(float deltaTime)
        {
            if (target == null)
            {
                return true;
            }
            if (paused)
            {
                return false;
            }
            elapsed += deltaTime;
            if (elapsed < delay)
            {
                return false;
            }
            if (!began)
            {
                began = true;
                begin();
            }
            float t = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
            if (t > 1 - 1e-5f)
            {
                apply(1);
                onComplete?.Invoke();
                return true;
            }
            apply(ease == Ease.Linear ? t : t * (2 - t));
            return false;
        }
    }

    // Runs every tween from its Update, on a hidden object kept across scene loads.
    public class TweenRunner : MonoBehaviour
    {
        static TweenRunner runner;
        List<Tweener> tweens = new List<Tweener>();

        internal static Tweener Add(Transform target, float duration, Action begin, Action<float> apply)
        {
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            Tweener tween = new Tweener { target = target, duration = duration, begin = begin, apply = apply };
            runner.tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                bool ended;
                try
                {
                    ended = tween.Step(Time.deltaTime);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    ended = true;
                }
                if (ended)
                {
                    tweens.Remove(tween);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return t >= 1 ? b : a + (b - a) * t;
        }

        static Tweener Move(Transform target, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end, float duration)
        {
            Vector3 from = default(Vector3);
            return TweenRunner.Add(target, duration, () => from = get(), t => set(Lerp(from, end(from), t)));
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Move(target, () => target.position, v => target.position = v, from => endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return Move(target, () => target.position, v => target.position = v, from => new Vector3(endValue, from.y, from.z), duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return Move(target, () => target.position, v => target.position = v, from => new Vector3(from.x, endValue, from.z), duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Move(target, () => target.localPosition, v => target.localPosition = v, from => endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return Move(target, () => target.localPosition, v => target.localPosition = v, from => new Vector3(endValue, from.y, from.z), duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return Move(target, () => target.localScale, v => target.localScale = v, from => new Vector3(endValue, endValue, endValue), duration);
        }

        // Fast turns the shortest way to the end rotation, never beyond 360 degrees; FastBeyond360 turns all the way to the end angles.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Move(target, () => target.rotation.euler, v => target.rotation = Quaternion.Euler(v), from => mode == RotateMode.FastBeyond360 ? endValue
                : new Vector3(Shortest(from.x, endValue.x), Shortest(from.y, endValue.y), Shortest(from.z, endValue.z)), duration);
        }

        static float Shortest(float from, float to)
        {
            return from + ((to - from) % 360 + 540) % 360 - 180;
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return Move(target, () => target.sizeDelta, v => target.sizeDelta = v, from => endValue, duration);
        }

        /// <summary>
        /// The snapping argument is ignored here; in DOTween, snapping true rounds the tweened
        /// values to whole numbers. DOTween also returns a Sequence for jumps, not a Tweener.
        /// </summary>
        public static Tweener DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Vector3 from = default(Vector3);
            return TweenRunner.Add(target, duration, () => from = target.localPosition, t =>
            {
                float hop = t >= 1 ? 0 : jumpPower * (float)Math.Abs(Math.Sin(t * numJumps * Math.PI));
                target.localPosition = Lerp(from, endValue, t) + new Vector3(0, hop, 0);
            }).SetEase(Ease.Linear);
        }

        /// <summary>
        /// randomness, snapping and fadeOut are ignored here. The offset always follows a sine
        /// along strength, scaled by a random 0.5 to 1 and shrinking with 1 - t. DOTween instead
        /// picks random directions within randomness degrees and fades out only when fadeOut is
        /// true.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 from = default(Vector3);
            return TweenRunner.Add(target, duration, () => from = target.localPosition, t =>
            {
                target.localPosition = t >= 1 ? from : from + Shake(strength, t, vibrato);
            }).SetEase(Ease.Linear);
        }

        /// <summary>
        /// As in DOShakePosition, randomness and fadeOut are ignored, and the shake always fades
        /// out.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            Vector3 from = default(Vector3);
            return TweenRunner.Add(target, duration, () => from = target.rotation.euler, t =>
            {
                target.rotation = Quaternion.Euler(t >= 1 ? from : from + Shake(strength, t, vibrato));
            }).SetEase(Ease.Linear);
        }

        static Vector3 Shake(Vector3 strength, float t, int vibrato)
        {
            return strength * ((1 - t) * (float)Math.Sin(t * vibrato * 2 * Math.PI) * UnityEngine.Random.Range(0.5f, 1f));
        }
    }
}
