// Stand-in for the Unity engine (not rebuilt): Time, set by EngineHost each frame.
namespace UnityEngine
{
    public class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }

        /// <summary>
        /// Scaled seconds since the program started.
        /// </summary>
        public static float time { get; internal set; }
    }
}
