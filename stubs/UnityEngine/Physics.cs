// Stand-in for Unity (not Unity itself): physics with axis-aligned boxes, rigid bodies and rays.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box: rotation and scale are not applied.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal (Vector3 min, Vector3 max) Bounds(Vector3 at) => (at + center - size / 2, at + center + size / 2);
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider.transform;
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;

        // Forces act over one physics step.
        public void AddForceAtPosition(Vector3 force, Vector3 position)
        {
            velocity += force / mass * Time.deltaTime;
            AddTorque(Vector3.Cross(position - transform.position, force));
        }
        /// <summary>
        /// Torque is divided by mass in this stub, whereas Unity divides it by the body's inertia
        /// tensor.
        /// </summary>
        public void AddTorque(Vector3 torque) => angularVelocity += torque / mass * Time.deltaTime;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static BoxCollider[] Boxes() => Object.FindObjectsOfType<BoxCollider>();

        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b, float skin)
        {
            for (int i = 0; i < 3; i++)
                if (a.min[i] > b.max[i] + skin || b.min[i] > a.max[i] + skin) return false;
            return true;
        }

        internal static void Step()
        {
            BoxCollider[] boxes = Boxes();
            var bodies = Object.FindObjectsOfType<Rigidbody>();
            foreach (Rigidbody rb in bodies)
            {
                Vector3 from = rb.transform.position;
                if (rb.useGravity) rb.velocity += gravity * Time.deltaTime;
                Vector3 to = from + rb.velocity * Time.deltaTime;
                BoxCollider own = rb.GetComponent<BoxCollider>();
                // A falling body comes to rest on top of a solid box it was above.
                if (own && !own.isTrigger)
                {
                    float bottom = own.Bounds(from).min.y;
                    foreach (BoxCollider other in boxes)
                    {
                        if (other.gameObject == rb.gameObject || other.isTrigger) continue;
                        var a = own.Bounds(to);
                        var b = other.Bounds(other.transform.position);
                        if (Overlap(a, b, -0.001f) && bottom >= b.max.y - 0.01f)
                        {
                            to.y += b.max.y - a.min.y;
                            rb.velocity.y = Math.Max(rb.velocity.y, 0);
                        }
                    }
                }
                rb.transform.position = to;
                if (rb.angularVelocity.magnitude > 0) rb.transform.Rotate(rb.angularVelocity * (180f / MathF.PI) * Time.deltaTime);
            }

            // Touching pairs with a body on one side; Enter and Exit messages go to both objects.
            var now = new HashSet<(Collider, Collider)>();
            foreach (BoxCollider a in boxes.Where(c => c.GetComponent<Rigidbody>() != null))
                foreach (BoxCollider b in boxes)
                    if (a.gameObject != b.gameObject && Overlap(a.Bounds(a.transform.position), b.Bounds(b.transform.position), 0.01f))
                        now.Add(a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a));
            foreach (var pair in contacts.Except(now)) Message(pair, "Exit");
            foreach (var pair in now.Except(contacts)) Message(pair, "Enter");
            contacts = now;
        }

        static void Message((Collider a, Collider b) pair, string phase)
        {
            bool trigger = pair.a.isTrigger || pair.b.isTrigger;
            foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                if (self)
                    Engine.SendTo(self.gameObject, (trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? other : new Collision { collider = other });
        }

        /// <summary>True when the ray hits a solid box that does not hold its origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            direction = direction.normalized;
            // Trigger boxes are skipped in this stub, whereas Unity's default query settings let a
            // ray hit triggers.
            foreach (BoxCollider box in Boxes().Where(b => !b.isTrigger))
            {
                var (min, max) = box.Bounds(box.transform.position);
                if (Overlap((origin, origin), (min, max), 0)) continue;
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (MathF.Abs(direction[i]) < 1e-6f)
                    {
                        if (origin[i] < min[i] || origin[i] > max[i]) far = -1;
                        continue;
                    }
                    float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far) return true;
            }
            return false;
        }
    }
}
