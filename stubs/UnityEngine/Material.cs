// Stand-in for Unity's Material: only its color.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
    }
}
