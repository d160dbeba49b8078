// Stand-in for UnityEngine.Animation (Unity 5 legacy animation component): records the clip last played or
// cross-faded; nothing is animated.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        string m_Clip;

        // The clip named in the last Play or CrossFade (null before any).
        public string playingClip { get { return m_Clip; } }

        public bool Play(string animation) { m_Clip = animation; return true; }
        public void CrossFade(string animation) { m_Clip = animation; }
        public void CrossFade(string animation, float fadeLength) { m_Clip = animation; }
        public bool IsPlaying(string name) { return enabled && m_Clip == name; }
    }
}
