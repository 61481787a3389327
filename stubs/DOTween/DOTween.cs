// Stand-in for DOTween (DG.Tweening): a tween moves or fades its target over its duration as the
// engine host's frames advance, then calls its OnComplete. Tweens play as soon as they are made.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        static bool hooked;

        internal Func<bool> targetAlive;
        internal Action<float> apply;
        internal float duration;
        internal float elapsed;
        internal TweenCallback onComplete;

        internal Tween Start()
        {
            if (!hooked)
            {
                hooked = true;
                EngineHost.FrameStepped += StepAll;
            }
            running.Add(this);
            return this;
        }

        static void StepAll(float deltaTime)
        {
            foreach (Tween t in running.ToArray()) t.Step(deltaTime);
        }

        void Step(float deltaTime)
        {
            if (!targetAlive())
            {
                running.Remove(this);
                return;
            }
            elapsed += deltaTime;
            // Progress is linear in this stub. DOTween eases with OutQuad by default, so real
            // tweens start faster and slow down near the end.
            float k = duration <= 0 ? 1f : Mathf.Clamp01(elapsed / duration);
            apply(k);
            if (k >= 1f)
            {
                running.Remove(this);
                onComplete?.Invoke();
            }
        }
    }

    public class Tweener : Tween
    {
        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>
        /// Play does nothing here because tweens already run; in DOTween it starts or resumes a
        /// paused tween.
        /// </summary>
        public Tweener Play() { return this; }

        internal static Tweener Make(UnityEngine.Object target, float duration, Action<float> apply)
        {
            Tweener t = new Tweener { targetAlive = () => target != null, duration = duration, apply = apply };
            t.Start();
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored in this stub; in DOTween, true rounds the tweened values to
        /// integers.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = target.localPosition;
            return Tweener.Make(target, duration, k => target.localPosition = Vector3.Lerp(from, endValue, k));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = target.localPosition.x;
            return Tweener.Make(target, duration, k => target.localPosition = new Vector3(Mathf.Lerp(from, endValue, k), target.localPosition.y, target.localPosition.z));
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            Vector2 from = target.sizeDelta;
            return Tweener.Make(target, duration, k => target.sizeDelta = new Vector2(Mathf.Lerp(from.x, endValue.x, k), Mathf.Lerp(from.y, endValue.y, k)));
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float from = target.color.a;
            return Tweener.Make(target, duration, k => { Color c = target.color; target.color = new Color(c.r, c.g, c.b, Mathf.Lerp(from, endValue, k)); });
        }
    }
}
