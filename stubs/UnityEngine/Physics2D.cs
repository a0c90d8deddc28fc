// A plain stand-in for the Unity engine, which cannot run here: plain 2D physics, colliders tested
// as axis-aligned boxes around their object's position.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float mass { get; set; } = 1;
        public float gravityScale { get; set; } = 1;
        public float drag { get; set; }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        internal virtual Vector2 extents => new Vector2(0, 0);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        internal override Vector2 extents => size / 2;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal override Vector2 extents => new Vector2(radius, radius);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D a, Collider2D b, bool trigger)> contacts = new HashSet<(Collider2D, Collider2D, bool)>();

        // One step: gravity and drag, moving bodies, landing on solid colliders without a body, then
        // the Enter, Stay and Exit messages. Objects made during this frame join the next step.
        internal static void Simulate()
        {
            float dt = Time.deltaTime;
            var live = StandIn.objects.Where(g => g.activeInHierarchy && g.born < StandIn.frameCount).ToList();
            var colliders = live.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var ground = colliders.Where(c => !c.isTrigger && Root(c).GetComponent<Rigidbody2D>() == null).ToList();
            foreach (var body in live.SelectMany(g => g.components.OfType<Rigidbody2D>()))
            {
                var velocity = body.velocity;
                velocity.y -= 9.81f * body.gravityScale * dt;
                body.velocity = velocity * (1 - body.drag * dt);
                float before = body.transform.position.y;
                body.transform.position += (Vector3)(body.velocity * dt);
                foreach (var own in colliders.Where(c => c.gameObject == body.gameObject && !c.isTrigger))
                    foreach (var solid in ground)
                    {
                        float top = solid.transform.position.y + solid.extents.y;
                        // Only a falling body landing on a top face is resolved in this stub, and
                        // sideways or upward overlap with a solid passes through, whereas Unity
                        // separates colliders in every direction.
                        if (body.velocity.y < 0 && before - own.extents.y >= top - 0.05f && Touch(own, solid))
                        {
                            var p = body.transform.position;
                            body.transform.position = new Vector3(p.x, top + own.extents.y, p.z);
                            body.velocity = new Vector2(body.velocity.x, 0);
                        }
                    }
            }

            var now = new HashSet<(Collider2D, Collider2D, bool)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    GameObject rootA = Root(a), rootB = Root(b);
                    if (rootA != rootB && (rootA.GetComponent<Rigidbody2D>() != null || rootB.GetComponent<Rigidbody2D>() != null) && Touch(a, b))
                        now.Add((a, b, a.isTrigger || b.isTrigger));
                }
            var previous = contacts;
            contacts = now;
            foreach (var contact in now) Send(contact, previous.Contains(contact) ? "Stay" : "Enter");
            foreach (var contact in previous.Where(c => !now.Contains(c))) Send(contact, "Exit");
        }

        static void Send((Collider2D a, Collider2D b, bool trigger) contact, string phase)
        {
            Send(contact.a, contact.b, contact.trigger, phase);
            Send(contact.b, contact.a, contact.trigger, phase);
        }

        static void Send(Collider2D self, Collider2D other, bool trigger, string phase)
        {
            if (self.gameObject.destroyed) return;
            foreach (var script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (trigger) script.Send("OnTrigger" + phase + "2D", other);
                else script.Send("OnCollision" + phase + "2D", new Collision2D { gameObject = other.gameObject });
            }
        }

        static GameObject Root(Component c)
        {
            var t = c.transform;
            while (t.parent != null) t = t.parent;
            return t.gameObject;
        }

        // Touching counts.
        static bool Touch(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            // Collider sizes ignore the transform's scale in this stub, while Unity scales
            // colliders with the object's lossy scale.
            return Mathf.Abs(pa.x - pb.x) <= a.extents.x + b.extents.x + 0.001f
                && Mathf.Abs(pa.y - pb.y) <= a.extents.y + b.extents.y + 0.001f;
        }
    }
}
