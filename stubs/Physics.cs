// Stand-in for the Unity engine's 2D and 3D physics types: bodies keep the velocity that scripts give
// them and nothing is simulated; contacts are reported by the host part. Only the members that the
// scripts in src/ call. Not Unity's code.
using System;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public float drag;
        public float mass = 1;
        public Vector2 position => transform.position;
        public void AddForce(Vector2 force) => velocity += force / mass * Time.fixedDeltaTime;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public void AddForce(Vector3 force) => velocity += force / mass * Time.fixedDeltaTime;
    }

    public class ConstantForce2D : Behaviour
    {
        public Vector2 force;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Collision2D(GameObject other) { gameObject = other; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public static Vector2 gravity => new Vector2(0, -9.81f);

        public static void IgnoreCollision(Collider2D a, Collider2D b)
        {
        }

        /// <summary>The nearest active BoxCollider2D that the segment from origin crosses.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            Vector2 dir = direction / length;
            var best = new RaycastHit2D { distance = float.MaxValue };
            foreach (var go in Engine.objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.components)
                {
                    // Only box colliders are tested, so a circle collider never stops a ray. Unity
                    // hits any enabled 2D collider.
                    if (c is not BoxCollider2D box || !box.enabled) continue;
                    Vector3 scale = go.transform.localScale;
                    float cx = go.transform.position.x + box.offset.x * scale.x, cy = go.transform.position.y + box.offset.y * scale.y;
                    float hx = Math.Abs(box.size.x * scale.x) / 2, hy = Math.Abs(box.size.y * scale.y) / 2;
                    float near = 0, far = distance;
                    if (!Slab(origin.x, dir.x, cx - hx, cx + hx, ref near, ref far) || !Slab(origin.y, dir.y, cy - hy, cy + hy, ref near, ref far)) continue;
                    if (near < best.distance) best = new RaycastHit2D { collider = box, distance = near, point = origin + dir * near };
                }
            }
            return best.collider != null ? best : new RaycastHit2D();
        }

        static bool Slab(float start, float dir, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(dir) < 1e-9f) return start >= min && start <= max;
            float t1 = (min - start) / dir, t2 = (max - start) / dir;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
