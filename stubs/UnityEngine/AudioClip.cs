// Stand-in for the Unity engine (not rebuilt): a sound is a blank placeholder with a name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
