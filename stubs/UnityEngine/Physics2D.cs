// Stand-in for the Unity engine's 2D physics queries: BoxCollider2D, Physics2D.Raycast, Ray2D,
// RaycastHit2D and LayerMask. Only the members the game calls.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

        /// <summary>
        /// The layer the host named so, or -1.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(Host.LayerNames, layerName);
        }
    }

    public struct Ray2D
    {
        public Vector2 origin;
        public Vector2 direction;

        public Ray2D(Vector2 origin, Vector2 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    /// <summary>
    /// Unlike Unity's, this struct has no implicit conversion to bool and no fields such as
    /// fraction or rigidbody, and collider is a BoxCollider2D rather than any Collider2D.
    /// </summary>
    public struct RaycastHit2D
    {
        public BoxCollider2D collider;
        public Vector2 point;
        public Vector2 normal;
        public float distance;
    }

    /// <summary>
    /// Derives from Behaviour here; in Unity it derives from Collider2D.
    /// </summary>
    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;

        /// <summary>
        /// The world box around the collider as its transform places and turns it.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector2[] corners = Corners();
                Vector2 min = corners[0], max = corners[0];
                foreach (Vector2 corner in corners)
                {
                    min = new Vector2(Math.Min(min.x, corner.x), Math.Min(min.y, corner.y));
                    max = new Vector2(Math.Max(max.x, corner.x), Math.Max(max.y, corner.y));
                }
                return new Bounds((min + max) / 2f, max - min);
            }
        }

        /// <summary>
        /// Clips the ray against the four sides. A ray that starts inside hits at distance 0, with
        /// the normal against the ray.
        /// </summary>
        internal bool Cast(Vector2 origin, Vector2 direction, float distance, out RaycastHit2D hit)
        {
            hit = new RaycastHit2D { collider = this, point = origin, normal = -direction };
            Vector2[] corners = Corners();
            Vector2 center = (corners[0] + corners[2]) / 2f;
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            for (int i = 0; i < 4; i++)
            {
                Vector2 a = corners[i], b = corners[(i + 1) % 4];
                Vector2 normal = new Vector2(b.y - a.y, a.x - b.x).normalized;
                if (Vector2.Dot(normal, a - center) < 0f)
                    normal = -normal;
                float inside = Vector2.Dot(normal, a - origin);
                float along = Vector2.Dot(normal, direction);
                if (along == 0f)
                {
                    if (inside < 0f)
                        return false;
                }
                else if (along < 0f)
                {
                    if (inside / along > enter)
                    {
                        enter = inside / along;
                        hit.normal = normal;
                    }
                }
                else
                    exit = Math.Min(exit, inside / along);
            }
            if (enter > exit || exit < 0f || enter > distance)
                return false;
            if (enter < 0f)
            {
                hit.normal = -direction;
                return true;
            }
            hit.distance = enter;
            hit.point = origin + direction * enter;
            return true;
        }

        private Vector2[] Corners()
        {
            Vector2 half = size / 2f;
            return new Vector2[]
            {
                transform.TransformPoint(new Vector3(offset.x - half.x, offset.y - half.y, 0f)),
                transform.TransformPoint(new Vector3(offset.x + half.x, offset.y - half.y, 0f)),
                transform.TransformPoint(new Vector3(offset.x + half.x, offset.y + half.y, 0f)),
                transform.TransformPoint(new Vector3(offset.x - half.x, offset.y + half.y, 0f)),
            };
        }
    }

    public static class Physics2D
    {
        /// <summary>
        /// The nearest hit among the active box colliders on the mask's layers; collider is null
        /// when nothing is hit.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            direction = direction.normalized;
            RaycastHit2D nearest = new RaycastHit2D();
            // Only BoxCollider2D components are tested, unlike Unity, whose Raycast tests every
            // kind of 2D collider.
            foreach (Component component in Host.Components)
            {
                BoxCollider2D box = component as BoxCollider2D;
                RaycastHit2D hit;
                if (box == null || !box.enabled || !box.gameObject.activeInHierarchy || (layerMask & (1 << box.gameObject.layer)) == 0)
                    continue;
                if (box.Cast(origin, direction, distance, out hit) && (nearest.collider == null || hit.distance < nearest.distance))
                    nearest = hit;
            }
            return nearest;
        }
    }
}
