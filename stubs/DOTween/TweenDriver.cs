// Part of the DOTween stand-in: the MonoBehaviour, on an object made on first use, that moves the tweens each frame.
using UnityEngine;

namespace DG.Tweening
{
    internal class TweenDriver : MonoBehaviour
    {
        void Update()
        {
            foreach (var tween in Tween.running.ToArray())
                if (!tween.Update(Time.deltaTime)) Tween.running.Remove(tween);
        }
    }
}
