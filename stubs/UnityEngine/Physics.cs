// Stand-in for Unity's physics types. There is no simulation: a Rigidbody only holds its values,
// contacts come from the host, and Raycast tests the active box colliders, axis-aligned.
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public override string ToString() { return "velocity " + velocity + " constraints " + constraints; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        /// <summary>
        /// This stub always gives the collider's own transform and gameObject. Unity gives the
        /// attached Rigidbody's when the collider has one.
        /// </summary>
        public Transform transform { get { return collider.transform; } }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public static class Physics
    {
        /// <summary>True when the ray meets a collider within maxDistance; colliders that hold the
        /// origin are not hit, as in Unity.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            direction = direction / direction.magnitude;
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (BoxCollider box in go.GetComponents<BoxCollider>())
                {
                    if (!box.enabled) continue;
                    Vector3 c = box.transform.position + box.center, h = box.size * 0.5f;
                    float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
                    float[] min = { c.x - h.x, c.y - h.y, c.z - h.z }, max = { c.x + h.x, c.y + h.y, c.z + h.z };
                    bool inside = true;
                    float enter = 0.0f, exit = float.MaxValue;
                    for (int i = 0; i < 3; i++)
                    {
                        inside &= o[i] >= min[i] && o[i] <= max[i];
                        if (d[i] == 0.0f)
                        {
                            if (o[i] < min[i] || o[i] > max[i]) exit = -1.0f;
                            continue;
                        }
                        float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                        enter = Math.Max(enter, Math.Min(t1, t2));
                        exit = Math.Min(exit, Math.Max(t1, t2));
                    }
                    if (!inside && enter <= exit && enter <= maxDistance + 1e-5f) return true;
                }
            }
            return false;
        }
    }
}
