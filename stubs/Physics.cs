// Stand-in for the Unity engine's physics (UnityEngine): every collider is a sphere; triggers and
// raycasts as far as the game's scripts use them. Not the real engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Every collider here is a sphere with a radius, unlike Unity, where the base Collider has no
    /// radius and each shape is its own subclass.
    /// </summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Live() => Host.Live().OfType<Collider>().ToList();

        /// <summary>The nearest collider the ray meets within maxDistance, skipping one it starts inside.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit { distance = maxDistance };
            foreach (var c in Live())
            {
                Vector3 to = c.transform.position - ray.origin;
                float r2 = c.radius * c.radius, along = Vector3.Dot(to, ray.direction), miss2 = to.sqrMagnitude - along * along;
                if (to.sqrMagnitude <= r2 || along <= 0 || miss2 > r2) continue;
                float distance = along - System.MathF.Sqrt(r2 - miss2);
                if (distance <= hit.distance) hit = new RaycastHit { collider = c, distance = distance };
            }
            return hit.collider != null;
        }

        /// <summary>Sends OnTriggerEnter to both sides of a pair that starts to overlap, OnTriggerExit when it parts.</summary>
        internal static void Step()
        {
            var live = Live();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    // Pairs meet without any Rigidbody, unlike Unity, which sends trigger messages
                    // only when one side has a Rigidbody.
                    if ((a.isTrigger || b.isTrigger) && (a.transform.position - b.transform.position).magnitude < a.radius + b.radius)
                        now.Add((a, b));
                }
            var entered = now.Where(p => !touching.Contains(p)).ToList();
            var parted = touching.Where(p => !now.Contains(p) && live.Contains(p.Item1) && live.Contains(p.Item2)).ToList();
            touching = now;
            foreach (var p in entered) Tell(p, "OnTriggerEnter");
            foreach (var p in parted) Tell(p, "OnTriggerExit");
        }

        static void Tell((Collider, Collider) pair, string message)
        {
            foreach (var b in pair.Item1.gameObject.components.OfType<MonoBehaviour>().ToList()) b.Step(message, pair.Item2);
            foreach (var b in pair.Item2.gameObject.components.OfType<MonoBehaviour>().ToList()) b.Step(message, pair.Item1);
        }

        internal static void Clear() => touching.Clear();
    }
}
