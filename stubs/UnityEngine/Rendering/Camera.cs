// Stand-in for UnityEngine.Camera (Unity 5 API): plain state, nothing is rendered. Camera.main is the first
// enabled Camera on an active object tagged "MainCamera".
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public bool layerCullSpherical;
        float[] m_LayerCullDistances = new float[32];

        public float[] layerCullDistances
        {
            get { return (float[])m_LayerCullDistances.Clone(); }
            set { m_LayerCullDistances = new float[32]; if (value != null) System.Array.Copy(value, m_LayerCullDistances, Mathf.Min(32, value.Length)); }
        }

        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.isActiveAndEnabled) return c;
                }
                return null;
            }
        }
    }
}
