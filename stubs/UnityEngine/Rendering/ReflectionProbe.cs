// Stand-in for UnityEngine.ReflectionProbe (Unity 5 API): RenderProbe is counted, nothing is rendered.
namespace UnityEngine
{
    public class ReflectionProbe : Behaviour
    {
        public int renderCount { get; private set; }

        public int RenderProbe() { return ++renderCount; }
    }
}
