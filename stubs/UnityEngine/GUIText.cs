// Stand-in for the Unity engine (not rebuilt): a legacy GUI label; nothing is drawn.
namespace UnityEngine
{
    public class GUIText : GUIElement
    {
        public string text = "";
        public Color color;
    }
}
