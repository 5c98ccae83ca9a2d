// Stand-in for the Unity engine (not rebuilt): scene loading through EngineHost; there is no app
// store here, so OpenURL prints the address.
namespace UnityEngine
{
    public class Application
    {
        public static void LoadLevel(string name)
        {
            EngineHost.RequestLoad(name);
        }

        public static void LoadLevel(int index)
        {
            EngineHost.RequestLoad(EngineHost.SceneName(index));
        }

        public static float GetStreamProgressForLevel(string levelName)
        {
            return EngineHost.HasScene(levelName) ? 1 : 0;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }
}
