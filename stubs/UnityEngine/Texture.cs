// Stand-in for the Unity engine (not rebuilt): a texture is a blank placeholder with a name.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
