// Stand-in for the Unity engine (Unity itself cannot run here): the 2D physics that the scripts
// call. Nothing moves by itself; the host declares the contacts (see Engine), and Raycast tests
// the boxes of the colliders.
namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public RigidbodyType2D bodyType;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        // A hit where the segment from origin, along direction, for distance, crosses the box
        // (position, collider size) of an active collider on a layer of the mask.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float length = (float)System.Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            Vector2 segment = length > 0 ? direction * (distance / length) : direction;
            foreach (GameObject o in Engine.objects)
            {
                Collider2D box = o.GetComponent<Collider2D>();
                if (box == null || !o.activeInHierarchy || (layerMask & (1 << o.layer)) == 0) continue;
                Vector3 center = o.transform.position;
                float from = 0, to = 1;
                if (Crosses(origin.x, segment.x, center.x, box.size.x, ref from, ref to) &&
                    Crosses(origin.y, segment.y, center.y, box.size.y, ref from, ref to))
                    return new RaycastHit2D { collider = box };
            }
            return new RaycastHit2D();
        }

        private static bool Crosses(float start, float step, float center, float size, ref float from, ref float to)
        {
            float min = center - size / 2, max = center + size / 2;
            if (step == 0) return start >= min && start <= max;
            float a = (min - start) / step, b = (max - start) / step;
            from = System.Math.Max(from, System.Math.Min(a, b));
            to = System.Math.Min(to, System.Math.Max(a, b));
            return from <= to;
        }
    }
}
