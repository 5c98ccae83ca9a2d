// Stand-in for the Unity engine (not rebuilt): MonoBehaviour, a script run by the frame loop of
// EngineHost, with Invoke and coroutines by method name.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            EngineHost.Invoke(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            EngineHost.CancelInvoke(this, methodName);
        }

        public void StartCoroutine(string methodName, object value)
        {
            EngineHost.StartCoroutine(this, methodName, value);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
