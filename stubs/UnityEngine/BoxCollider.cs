// Stand-in for the Unity engine (not rebuilt): BoxCollider, an axis-aligned box in world space
// around the transform's position.
namespace UnityEngine
{
    public class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// Slab test; a box that holds the ray's start is not hit, as in Unity.
        /// </summary>
        internal bool Hit(Vector3 origin, Vector3 direction, out float distance)
        {
            Vector3 middle = transform.position + center;
            float[] o = { origin.x, origin.y, origin.z };
            float[] d = { direction.x, direction.y, direction.z };
            float[] lo = { middle.x - size.x / 2, middle.y - size.y / 2, middle.z - size.z / 2 };
            float[] hi = { middle.x + size.x / 2, middle.y + size.y / 2, middle.z + size.z / 2 };
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i];
                float t2 = (hi[i] - o[i]) / d[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            distance = near;
            return near <= far && near >= 0;
        }
    }
}
