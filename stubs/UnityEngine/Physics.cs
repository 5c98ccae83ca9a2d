// Stand-in for the Unity engine (not rebuilt): rays and lines against the BoxColliders of active
// objects, nearest hit first.
namespace UnityEngine
{
    public class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            // -1 hits every layer, Ignore Raycast too; Unity's default mask skips it.
            return Cast(origin, direction.normalized, maxDistance, -1, out hitInfo);
        }

        public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
        {
            RaycastHit hitInfo;
            Vector3 line = end - start;
            return Cast(start, line.normalized, line.magnitude, layerMask, out hitInfo);
        }

        static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (GameObject go in EngineHost.Objects)
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                float distance;
                if (box != null && go.activeInHierarchy && (layerMask & 1 << go.layer) != 0
                    && box.Hit(origin, direction, out distance) && distance <= best)
                {
                    best = distance;
                    // Only transform is filled; Unity also fills point, normal and distance.
                    hitInfo.transform = go.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }
}
