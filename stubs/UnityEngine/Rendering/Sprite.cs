// Stand-in for UnityEngine.Sprite (Unity 5 API): an asset known by its name.
namespace UnityEngine
{
    public class Sprite : Object { }
}
