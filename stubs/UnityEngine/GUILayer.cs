// Stand-in for the Unity engine (not rebuilt): finds the GUI element under a screen point.
namespace UnityEngine
{
    public class GUILayer : Behaviour
    {
        /// <summary>
        /// The enabled GUITexture of an active object under the point with the highest z, or null.
        /// </summary>
        public GUIElement HitTest(Vector3 screenPosition)
        {
            GUITexture top = null;
            foreach (GameObject go in EngineHost.Objects)
            {
                GUITexture t = go.GetComponent<GUITexture>();
                if (t != null && t.enabled && go.activeInHierarchy && t.ScreenRect.Contains(screenPosition)
                    && (top == null || go.transform.position.z >= top.transform.position.z))
                {
                    top = t;
                }
            }
            return top;
        }
    }
}
