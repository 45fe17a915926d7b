// Stand-in for Unity's Renderer: nothing is drawn; it keeps enabled and its materials.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        [SerializeField] Material[] m_Materials = new Material[0];

        public Material[] sharedMaterials { get { return m_Materials; } set { m_Materials = value; } }

        public Material material
        {
            get
            {
                if (m_Materials.Length == 0) m_Materials = new[] { new Material() };
                return m_Materials[0];
            }
            set { m_Materials = new[] { value }; }
        }
    }
}
