// Stand-in for Unity's 2D physics (Rigidbody2D, Collider2D, BoxCollider2D, PolygonCollider2D and
// trigger messages), written for this project: bodies move by their velocity each fixed step and
// colliders are boxes of a given size around their transform.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
    }

    public class Collider2D : Behaviour
    {
        /// <summary>Width and height of the box, centred on the transform.</summary>
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    internal static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Moves the bodies, then sends OnTriggerEnter2D and OnTriggerExit2D to both sides.</summary>
        internal static void Step(float dt)
        {
            var objects = Engine.ActiveObjects().ToList();
            foreach (var body in objects.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.transform.position += (Vector3)(body.velocity * dt);
                body.transform.rotation = Quaternion.Euler(0, 0, body.transform.rotation.eulerAngles.z + body.angularVelocity * dt);
            }
            var colliders = objects.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).OrderBy(c => c.id).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].Overlaps(colliders[j])) now.Add((colliders[i], colliders[j]));
                }
            }
            var live = new HashSet<Collider2D>(colliders);
            var exited = touching.Where(p => !now.Contains(p) && live.Contains(p.Item1) && live.Contains(p.Item2)).ToList();
            var entered = now.Where(p => !touching.Contains(p)).ToList();
            touching = now;
            foreach (var (a, b) in entered) Notify("OnTriggerEnter2D", a, b);
            foreach (var (a, b) in exited) Notify("OnTriggerExit2D", a, b);
        }

        static void Notify(string message, Collider2D a, Collider2D b)
        {
            if (a.gameObject.activeInHierarchy) Engine.Send(a.gameObject, message, b);
            if (b.gameObject.activeInHierarchy) Engine.Send(b.gameObject, message, a);
        }
    }
}
