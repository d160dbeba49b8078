// Stand-in for UnityEngine.AudioClip (Unity 5 API): a sound asset known by its name and length; no samples.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        // Seconds. Read-only in Unity; settable here so that the host can give its clips a length.
        public float length { get; set; } = 1f;
    }
}
