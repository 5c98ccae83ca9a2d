// Stand-in for the Unity engine (not rebuilt): a screen of fixed size.
namespace UnityEngine
{
    public class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }
}
