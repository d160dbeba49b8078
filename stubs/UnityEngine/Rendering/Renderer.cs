// Stand-in for UnityEngine.Renderer, MeshRenderer, SkinnedMeshRenderer and UnityEngine.Rendering.ShadowCastingMode
// (Unity 5 API): plain state.
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1 }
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

        /// <summary>
        /// Write-only here, unlike Unity, where sharedMaterials can also be read.
        /// </summary>
        public Material[] sharedMaterials { set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); } }
        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }
        /// <summary>
        /// Write-only here; reading it in Unity gives this renderer's own copy of the material.
        /// </summary>
        public Material material
        {
            set { sharedMaterial = value; }
        }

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
