// Stand-in for UnityEngine.GUITexture (Unity 5 API, a GUIElement): plain state, nothing is drawn.
namespace UnityEngine
{
    public class GUITexture : Behaviour { }
}
