// Stand-in for Unity's 2D physics: bodies, box colliders, triggers and the two queries the scripts make.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1f;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;

        internal Vector3 Min()
        {
            return transform.position + offset - 0.5f * (Vector3)size;
        }

        internal Vector3 Max()
        {
            return transform.position + offset + 0.5f * (Vector3)size;
        }

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = Min(), b = Max(), c = other.Min(), d = other.Max();
            return a.x < d.x - 1e-4f && c.x < b.x - 1e-4f && a.y < d.y - 1e-4f && c.y < b.y - 1e-4f;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return Boxes(layerMask).FirstOrDefault(c => Distance(point, c) <= radius);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            // Samples 101 evenly spaced points instead of the exact segment and returns the first
            // matching box in search order, while Unity reports the nearest hit.
            var ray = Enumerable.Range(0, 101).Select(i => (Vector2)((Vector3)origin + i * distance / 100f * (Vector3)direction));
            return new RaycastHit2D { collider = Boxes(layerMask).FirstOrDefault(c => ray.Any(p => Distance(p, c) == 0f)) };
        }

        /// <summary>
        /// Each step is 1/60 s with gravity fixed at 9.81 downward times gravityScale, where Unity
        /// uses Physics2D.gravity and Time.fixedDeltaTime. Overlapping solids are pushed apart
        /// along the axis needing the shorter push, with no bounce or friction.
        /// </summary>
        internal static void Step()
        {
            foreach (var rb in Object.FindObjectsOfType<Rigidbody2D>())
            {
                if (!rb.isKinematic)
                {
                    rb.velocity.y -= 9.81f * rb.gravityScale / 60f;
                }
                Move(rb);
            }
            var boxes = Boxes(-1);
            var now = boxes.SelectMany((a, i) => boxes.Skip(i + 1).Where(b => a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger)
                && (a.GetComponent<Rigidbody2D>() || b.GetComponent<Rigidbody2D>()) && a.Overlaps(b)).Select(b => (a, b))).ToHashSet();
            foreach (var (a, b) in now.Except(touching).ToList())
            {
                Tell("OnTriggerEnter2D", a, b);
            }
            foreach (var (a, b) in touching.Except(now).ToList())
            {
                Tell("OnTriggerExit2D", a, b);
            }
            touching = now;
        }

        private static void Move(Rigidbody2D rb)
        {
            rb.transform.position += (1f / 60f) * (Vector3)rb.velocity;
            if (rb.isKinematic)
            {
                return;
            }
            var solids = Boxes(-1).Where(c => !c.isTrigger).ToList();
            var own = solids.Where(c => c.gameObject == rb.gameObject).ToList();
            foreach (var other in solids.Except(own))
            {
                foreach (var box in own.Where(c => c.Overlaps(other)))
                {
                    var push = new Vector3(Push(box, other, 0), Push(box, other, 1));
                    int axis = System.Math.Abs(push.x) < System.Math.Abs(push.y) ? 0 : 1;
                    Vector3 p = rb.transform.position, v = rb.velocity;
                    p[axis] += push[axis];
                    v[axis] = 0f;
                    rb.transform.position = p;
                    rb.velocity = v;
                }
            }
        }

        private static float Push(BoxCollider2D box, BoxCollider2D other, int axis)
        {
            float up = other.Max()[axis] - box.Min()[axis], down = other.Min()[axis] - box.Max()[axis];
            return up < -down ? up : down;
        }

        private static void Tell(string message, BoxCollider2D a, BoxCollider2D b)
        {
            a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => m.Send(message, b));
            b.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => m.Send(message, a));
        }

        private static List<BoxCollider2D> Boxes(int layerMask)
        {
            return Object.FindObjectsOfType<BoxCollider2D>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0).ToList();
        }

        private static float Distance(Vector2 p, BoxCollider2D c)
        {
            Vector3 a = c.Min(), b = c.Max();
            float dx = System.Math.Max(System.Math.Max(a.x - p.x, p.x - b.x), 0f);
            float dy = System.Math.Max(System.Math.Max(a.y - p.y, p.y - b.y), 0f);
            return (float)System.Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
