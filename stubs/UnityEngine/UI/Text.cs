// Stand-in for UnityEngine.UI.Text (Unity 5 UI): the string it shows; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text = "";
    }
}
