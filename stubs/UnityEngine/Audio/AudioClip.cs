// Stand-in for UnityEngine.AudioClip (Unity 5 API): a sound asset known by its name and length; no samples.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        // Seconds.
        public float length { get; } = 1f;
    }
}
