// Stand-in for the Unity engine (not the engine): 2D trigger physics of axis-aligned boxes, and the
// bodies the scripts move.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        /// <summary>
        /// Here the bounds ignore the transform's scale and rotation, unlike Unity, whose
        /// world-space bounds include them.
        /// </summary>
        public override Bounds bounds => new Bounds(transform.position + (Vector3)offset, size);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// The mass is fixed at 1 and cannot be set, unlike Unity's public Rigidbody.mass.
        /// </summary>
        float mass = 1;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (mode == ForceMode.Force || mode == ForceMode.Impulse) force = force / mass;
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration) force = force * Time.fixedDeltaTime;
            velocity = velocity + force;
        }
    }

    /// <summary>
    /// Two enabled colliders on active objects touch when their bounds overlap, one of them has a
    /// Rigidbody2D on itself or a parent, and they are not under the same one.
    /// </summary>
    static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Simulate()
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                // Bodies move by velocity alone, with no gravity or collision response, unlike
                // dynamic bodies in Unity.
                body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
            }
            List<Collider2D> colliders = Engine.Behaviours<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D bodyA = a.GetComponentInParent<Rigidbody2D>(), bodyB = b.GetComponentInParent<Rigidbody2D>();
                    if ((bodyA != null || bodyB != null) && bodyA != bodyB && Overlap(a.bounds, b.bounds))
                    {
                        now.Add(a.id < b.id ? (a, b) : (b, a));
                    }
                }
            }
            foreach (var (a, b) in contacts.Except(now).ToList())
            {
                Send(a, b, "OnTriggerExit2D");
            }
            foreach (var (a, b) in now.Except(contacts).ToList())
            {
                // Every overlap is sent as a trigger here. Unity sends trigger messages only when
                // a collider is a trigger, and collision messages otherwise.
                Send(a, b, "OnTriggerEnter2D");
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static bool Overlap(Bounds a, Bounds b) =>
            a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;

        static void Send(Collider2D a, Collider2D b, string message)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                if (self.gameObject.activeInHierarchy) self.gameObject.Broadcast(message, other);
            }
        }
    }
}
