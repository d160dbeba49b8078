// Stand-in for UnityEngine.Light and UnityEngine.LightShadows (Unity 5 API): plain state.
namespace UnityEngine
{
    public enum LightShadows { None = 0, Hard = 1 }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public LightShadows shadows = LightShadows.None;
    }
}
