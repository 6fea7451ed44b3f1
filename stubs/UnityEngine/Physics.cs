// Stands in for Unity's API: colliders, raycasts and layers. Every collider is a sphere of its
// radius around its position; trigger contacts are found by PlayerLoop after each frame's Updates.
namespace UnityEngine
{
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class CapsuleCollider : Collider { }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        // The nearest collider on the mask's layers that the ray enters within maxDistance;
        // triggers and a collider around the origin are not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = -1)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0)
                    continue;
                Vector3 toOrigin = origin - c.transform.position;
                float b = Vector3.Dot(toOrigin, d), outside = toOrigin.sqrMagnitude - c.radius * c.radius, disc = b * b - outside;
                if (outside <= 0 || disc < 0)
                    continue;
                float t = -b - (float)System.Math.Sqrt(disc);
                if (t >= 0 && t <= maxDistance)
                {
                    maxDistance = t;
                    hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = c };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
