// Stand-in for UnityEngine.Canvas (Unity 5 UI): plain state, nothing is drawn.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }
}
