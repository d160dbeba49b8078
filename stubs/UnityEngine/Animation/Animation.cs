// Stand-in for UnityEngine.Animation (Unity 5 legacy animation component): records the clip last cross-faded;
// nothing is animated.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        string m_Clip;

        public void CrossFade(string animation) { m_Clip = animation; }
    }
}
