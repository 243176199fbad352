// Stand-in for the Unity engine (not the engine itself): plain physics of axis-aligned boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>The axis-aligned box of its object's position and scale.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal bool Live => enabled && gameObject.activeSelf;
        /// <summary>
        /// Unlike Unity's BoxCollider, with its own size and center and turning with the object,
        /// this box is the local scale about the position, unrotated.
        /// </summary>
        internal Vector3 Min => transform.position - Extents;
        internal Vector3 Max => transform.position + Extents;
        Vector3 Extents => new Vector3(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y), Math.Abs(transform.localScale.z)) / 2;

        internal bool Overlaps(Collider other)
        {
            for (int i = 0; i < 3; i++)
                if (Min[i] >= other.Max[i] || other.Min[i] >= Max[i])
                    return false;
            return true;
        }
    }

    public class BoxCollider : Collider { }

    public enum ForceMode { VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;

        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    }

    public static class Physics
    {
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders(bool triggers)
        {
            var found = new List<Collider>();
            foreach (var c in Engine.components)
                if (c is Collider col && col.Live && col.isTrigger == triggers)
                    found.Add(col);
            return found;
        }

        /// <summary>True when the ray meets a solid collider that it does not start inside.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            // Unlike Unity, triggers are skipped, and maxDistance counts lengths of the
            // unnormalized direction, not world units.
            foreach (var col in Colliders(false))
            {
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (direction[i] == 0)
                    {
                        if (origin[i] < col.Min[i] || origin[i] > col.Max[i])
                            near = float.PositiveInfinity;
                        continue;
                    }
                    float a = (col.Min[i] - origin[i]) / direction[i], b = (col.Max[i] - origin[i]) / direction[i];
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
                if (near <= far && near >= 0 && near <= maxDistance)
                    return true;
            }
            return false;
        }

        /// <summary>Bodies fall, land on top of solid colliders, and enter triggers.</summary>
        internal static void Step(float dt)
        {
            var solids = Colliders(false);
            var triggers = Colliders(true);
            foreach (var c in Engine.components.ToArray())
            {
                if (!(c is Rigidbody body) || !body.gameObject.activeSelf)
                    continue;
                var t = body.transform;
                if (body.useGravity)
                    body.velocity += gravity * dt;
                Vector3 from = t.position, to = from + body.velocity * dt;
                float half = Math.Abs(t.localScale.y) / 2;
                bool falling = body.velocity.y <= 0;
                // Unlike Unity, solids stop a body only when it falls onto their top.
                foreach (var ground in solids)
                {
                    if (!falling || ground.gameObject == body.gameObject)
                        continue;
                    bool above = Math.Abs(to.x - ground.transform.position.x) < (ground.Max.x - ground.Min.x + Math.Abs(t.localScale.x)) / 2
                        && Math.Abs(to.z - ground.transform.position.z) < (ground.Max.z - ground.Min.z + Math.Abs(t.localScale.z)) / 2;
                    if (above && from.y - half >= ground.Max.y - 1e-3f && to.y - half < ground.Max.y)
                    {
                        to.y = ground.Max.y + half;
                        body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
                    }
                }
                t.position = to;

                var own = body.GetComponent<Collider>();
                if (!own || !own.Live)
                    continue;
                foreach (var trigger in triggers)
                {
                    if (trigger.gameObject == body.gameObject)
                        continue;
                    // Unlike Unity, no OnTriggerStay or OnTriggerExit is ever sent.
                    if (!own.Overlaps(trigger))
                        touching.Remove((own, trigger));
                    else if (touching.Add((own, trigger)))
                    {
                        Engine.SendMessage(trigger.gameObject, "OnTriggerEnter", own);
                        Engine.SendMessage(body.gameObject, "OnTriggerEnter", trigger);
                    }
                }
            }
        }

        internal static void Clear() => touching.Clear();
    }
}
