// Stand-in for the Unity engine (not rebuilt): what a ray hit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }
}
