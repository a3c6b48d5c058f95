// Stand-in for DOTween (DG.Tweening): only DOMove, SetUpdate and onComplete, which the game's scripts
// call. A tween moves its transform linearly over host time, then calls onComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        public TweenCallback onComplete;
        readonly Transform target;
        readonly Vector3 from, to;
        readonly float duration;
        float elapsed;

        internal Tween(Transform target, Vector3 to, float duration)
        {
            this.target = target;
            from = target.position;
            this.to = to;
            this.duration = duration;
            running.Add(this);
        }

        /// <summary>The host has no time scale: every tween already runs on host time.</summary>
        public Tween SetUpdate(bool isIndependentUpdate) => this;

        internal static void Step(float seconds)
        {
            foreach (Tween t in running.ToArray())
            {
                t.elapsed += seconds;
                float k = Math.Min(t.elapsed / t.duration, 1);
                t.target.position = new Vector3(t.from.x + (t.to.x - t.from.x) * k, t.from.y + (t.to.y - t.from.y) * k, t.from.z + (t.to.z - t.from.z) * k);
                if (k < 1) continue;
                running.Remove(t);
                t.onComplete?.Invoke();
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration) => new Tween(target, endValue, duration);
    }
}
