// Stand-in for DOTween's Tween: a value moved linearly with frame time; OnComplete runs once at the end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        static TweenDriver driver;
        internal static readonly List<Tween> running = new List<Tween>();

        readonly UnityEngine.Object target;
        readonly Action<float> apply;
        readonly float duration;
        float elapsed;
        TweenCallback onComplete;

        internal Tween(UnityEngine.Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            if (!driver)
            {
                running.Clear();
                driver = new GameObject("[DOTween]").AddComponent<TweenDriver>();
            }
            running.Add(this);
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>Moves on by the frame's time; false once finished or its target is destroyed.</summary>
        internal bool Update(float deltaTime)
        {
            if (!target) return false;
            elapsed += deltaTime;
            float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            apply(t);
            if (t < 1) return true;
            onComplete?.Invoke();
            return false;
        }
    }
}
