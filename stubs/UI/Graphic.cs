// Stand-in for Unity UI's Graphic: nothing is drawn; it keeps its color.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        /// <summary>Sets the alpha; nothing is drawn, so there is no fade to watch.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            color.a = alpha;
        }
    }
}
