// Stand-in for the Unity engine (not rebuilt): the listener's volume is kept; no sound device here.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }
}
