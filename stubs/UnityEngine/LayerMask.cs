// Stand-in for the Unity engine (not rebuilt): Unity's built-in layers, then the user layers, 8 on,
// that the host names as a project's settings do.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        internal static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        public static int NameToLayer(string layerName)
        {
            return layerName == "" ? -1 : names.IndexOf(layerName);
        }
    }
}
