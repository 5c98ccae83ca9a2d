// Stand-in for the Unity engine (not rebuilt): only Unity's built-in layers have names.
namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            return layerName == "" ? -1 : System.Array.IndexOf(builtIn, layerName);
        }
    }
}
