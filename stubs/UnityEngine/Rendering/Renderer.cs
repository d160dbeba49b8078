// Stand-in for UnityEngine.Renderer, MeshRenderer, SkinnedMeshRenderer and UnityEngine.Rendering.ShadowCastingMode
// (Unity 5 API): plain state. `material` gives this renderer its own copy of the shared material, as in Unity.
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
}

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public bool receiveShadows = true;
        public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
        // Unity computes it from the cameras; here: inside Camera.main's view and cull distance, checked each frame,
        // with OnBecameVisible / OnBecameInvisible sent to the object when it changes.
        public bool isVisible { get; set; }

        Material[] m_Materials = new Material[0];
        bool m_Instanced;

        public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); m_Instanced = false; } }
        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }
        public Material[] materials
        {
            get
            {
                if (!m_Instanced)
                {
                    for (int i = 0; i < m_Materials.Length; i++)
                        if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
                    m_Instanced = true;
                }
                return (Material[])m_Materials.Clone();
            }
            set { sharedMaterials = value; m_Instanced = true; }
        }
        public Material material
        {
            get { Material[] m = materials; return m.Length > 0 ? m[0] : null; }
            set { sharedMaterial = value; }
        }

        internal override void OnCloned(Component original) { m_Instanced = false; }

        internal override void EngineUpdate()
        {
            Camera cam = Camera.main;
            bool visible = enabled && cam != null && InView(cam, cam.transform.InverseTransformPoint(transform.position));
            if (visible == isVisible) return;
            isVisible = visible;
            gameObject.SendMessage(visible ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
        }

        bool InView(Camera cam, Vector3 p)
        {
            float cull = cam.layerCullDistances[gameObject.layer], h = p.z * (float)System.Math.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
            return p.z > cam.nearClipPlane && p.z < (cull > 0f ? cull : cam.farClipPlane) && Mathf.Abs(p.y) <= h && Mathf.Abs(p.x) <= h * Screen.width / Screen.height;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }
}
