// Stand-in for the Unity engine (not Unity's code): plain 2D physics. Bodies fall, land on static
// boxes, and rays find boxes on layers, with Unity's names and semantics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        internal bool grounded;
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        internal Vector2 Min { get { return (Vector2)transform.position + offset - size * 0.5f; } }
        internal Vector2 Max { get { return (Vector2)transform.position + offset + size * 0.5f; } }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public BoxCollider2D collider;
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName) { return Array.IndexOf(Engine.Layers, layerName); }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        // The nearest box on a mask layer that the segment from origin crosses.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            Vector2 step = direction * (1 / Vector3.Distance(direction, Vector3.zero));
            float nearest = float.MaxValue;
            foreach (BoxCollider2D box in Engine.Active<BoxCollider2D>())
            {
                if ((layerMask >> box.gameObject.layer & 1) == 0)
                    continue;
                float near = 0, far = distance;
                Vector2 min = box.Min, max = box.Max;
                Slab(origin.x, step.x, min.x, max.x, ref near, ref far);
                Slab(origin.y, step.y, min.y, max.y, ref near, ref far);
                if (near <= far && near < nearest)
                {
                    nearest = near;
                    hit.collider = box;
                }
            }
            return hit;
        }
        static void Slab(float origin, float step, float min, float max, ref float near, ref float far)
        {
            if (step == 0)
            {
                if (origin < min || origin > max)
                    far = -1;
                return;
            }
            float a = (min - origin) / step, b = (max - origin) / step;
            near = Math.Max(near, Math.Min(a, b));
            far = Math.Min(far, Math.Max(a, b));
        }

        // Moves each body; one falling onto a static box's top stops there, and both objects get
        // OnCollisionEnter2D once per landing.
        internal static void Step()
        {
            List<BoxCollider2D> boxes = Engine.Active<BoxCollider2D>();
            foreach (Rigidbody2D body in Engine.Active<Rigidbody2D>())
            {
                BoxCollider2D own = body.gameObject.GetComponent<BoxCollider2D>();
                float before = own.Min.y;
                body.velocity += gravity * (body.gravityScale * Time.deltaTime);
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                bool landed = false;
                foreach (BoxCollider2D box in boxes)
                {
                    // Only boxes without a Rigidbody2D stop a body, and only when it comes down on
                    // their top. Unlike Unity, bodies pass through each other and through the
                    // sides of boxes.
                    if (box.gameObject.GetComponent<Rigidbody2D>() != null || body.velocity.y > 0 || own.Min.y > box.Max.y
                        || before < box.Max.y - 0.01f || own.Max.x < box.Min.x || own.Min.x > box.Max.x)
                        continue;
                    Vector3 p = body.transform.position;
                    body.transform.position = new Vector3(p.x, box.Max.y - own.offset.y + own.size.y * 0.5f, p.z);
                    body.velocity = Vector2.zero;
                    landed = true;
                    if (!body.grounded)
                    {
                        body.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = box.gameObject });
                        box.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = body.gameObject });
                    }
                }
                body.grounded = landed;
            }
        }
    }
}
