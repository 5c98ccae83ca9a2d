// Stand-in for the Unity engine (not rebuilt): the legacy GUI element.
namespace UnityEngine
{
    public class GUIElement : Behaviour
    {
    }
}
