// DOTween replacement: a small working tween engine with the calls src/ makes, written from those
// callers. It is not DOTween; the README names it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo }

    /// <summary>
    /// Starts from the value at the call, advances with scaled game time and ends exactly on its end
    /// value; a tween of a destroyed object is dropped.
    /// </summary>
    public class Tween
    {
        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Action<float> apply;
        float elapsed;
        int loops = 1;
        LoopType loopType;

        internal Tween(UnityEngine.Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            DOTween.tweens.Add(this);
        }

        /// <summary>-1 loops forever.</summary>
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        /// <summary>Advances; false once finished or its object is gone.</summary>
        internal bool Advance(float dt)
        {
            if (!target)
            {
                return false;
            }
            elapsed += dt;
            int loop = duration > 0 ? (int)(elapsed / duration) : int.MaxValue;
            bool done = loops >= 0 && loop >= loops;
            if (done)
            {
                loop = loops - 1;
            }
            float p = done ? 1 : duration > 0 ? elapsed / duration - loop : 1;
            apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - p : p);
            return !done;
        }
    }

    public static class DOTween
    {
        internal static List<Tween> tweens = new List<Tween>();

        /// <summary>Kills every tween.</summary>
        public static void Clear() => tweens.Clear();

        internal static void Update(float dt)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (tweens.Contains(t) && !t.Advance(dt))
                {
                    tweens.Remove(t);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>An arc of height power to the end point; 0 jumps means one.</summary>
        public static Tween DOJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Vector3 from = t.position;
            int jumps = Math.Max(1, numJumps);
            return new Tween(t, duration, p =>
            {
                float f = p * jumps - (float)Math.Floor(p * jumps);
                t.position = Vector3.Lerp(from, endValue, p) + Vector3.up * (p >= 1 ? 0 : jumpPower * 4 * f * (1 - f));
            });
        }

        public static Tween DOMoveX(this Transform t, float endValue, float duration)
        {
            float from = t.position.x;
            return new Tween(t, duration, p => t.position = new Vector3(from + (endValue - from) * p, t.position.y, t.position.z));
        }

        public static Tween DOMoveY(this Transform t, float endValue, float duration)
        {
            float from = t.position.y;
            return new Tween(t, duration, p => t.position = new Vector3(t.position.x, from + (endValue - from) * p, t.position.z));
        }

        /// <summary>Adds its change each frame, so it blends with other tweens of the same transform.</summary>
        public static Tween DOBlendableMoveBy(this Transform t, Vector3 byValue, float duration)
        {
            float done = 0;
            return new Tween(t, duration, p =>
            {
                t.position += byValue * (p - done);
                done = p;
            });
        }

        public static Tween DOBlendableRotateBy(this Transform t, Vector3 byValue, float duration)
        {
            float done = 0;
            return new Tween(t, duration, p =>
            {
                t.rotation = t.rotation * Quaternion.Euler(byValue * (p - done));
                done = p;
            });
        }

        public static Tween DOScale(this Transform t, Vector3 endValue, float duration)
        {
            Vector3 from = t.localScale;
            return new Tween(t, duration, p => t.localScale = Vector3.Lerp(from, endValue, p));
        }

        public static Tween DOFade(this Image image, float endValue, float duration)
        {
            float from = image.color.a;
            return new Tween(image, duration, p => image.color = new Color(image.color.r, image.color.g, image.color.b, from + (endValue - from) * p));
        }
    }
}
