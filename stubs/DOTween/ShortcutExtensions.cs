// Stand-in for DOTween's shortcut extensions used by the game: DOScale and DOFade.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localScale;
            // This stub eases linearly, whereas DOTween's default ease is OutQuad.
            return new Tween(target, duration, t => target.localScale = Vector3.Lerp(start, endValue, t));
        }

        public static Tween DOFade(this Material target, float endValue, float duration)
        {
            float start = target.color.a;
            return new Tween(target, duration, t => target.color.a = start + (endValue - start) * t);
        }

        public static Tween DOFade(this Graphic target, float endValue, float duration)
        {
            float start = target.color.a;
            return new Tween(target, duration, t => target.color.a = start + (endValue - start) * t);
        }
    }
}
