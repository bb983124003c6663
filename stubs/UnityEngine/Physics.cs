// A stand-in for the Unity engine, not the engine itself: box colliders, the two physics queries
// that the scripts in src/ make, and an orthographic camera looking along +z.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        internal abstract bool Hit(Ray ray, out float distance);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);

        // A slab test in the box's own frame: the ray is turned back by the object's z angle.
        internal override bool Hit(Ray ray, out float distance)
        {
            Vector3 centre = transform.position;
            double angle = -transform.rotation.eulerAngles.z * Math.PI / 180;
            float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
            float ox = ray.origin.x - centre.x, oy = ray.origin.y - centre.y;
            float[] origin = { ox * cos - oy * sin, ox * sin + oy * cos, ray.origin.z - centre.z };
            float[] direction = { ray.direction.x * cos - ray.direction.y * sin,
                                  ray.direction.x * sin + ray.direction.y * cos, ray.direction.z };
            float[] half = { size.x / 2, size.y / 2, size.z / 2 };
            float near = 0f, far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                if (direction[axis] == 0f)
                {
                    if (Math.Abs(origin[axis]) > half[axis])
                    {
                        far = -1f;
                    }
                    continue;
                }
                float t1 = (-half[axis] - origin[axis]) / direction[axis];
                float t2 = (half[axis] - origin[axis]) / direction[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near <= far;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        static IEnumerable<Collider> Colliders =>
            Engine.components.OfType<Collider>().Where(c => c.gameObject.activeSelf);

        // Every collider whose object's position lies within the radius.
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders.Where(c =>
            {
                Vector3 p = c.transform.position;
                float dx = p.x - position.x, dy = p.y - position.y, dz = p.z - position.z;
                return dx * dx + dy * dy + dz * dz <= radius * radius;
            }).ToArray();
        }

        // The nearest collider that the ray passes through within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = float.PositiveInfinity;
            foreach (Collider collider in Colliders)
            {
                if (collider.Hit(ray, out float distance) && distance <= maxDistance && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }

    // Orthographic: the screen point (x, y) is the world point (x, y).
    public class Camera : Component
    {
        public static Camera main =>
            Engine.components.OfType<Camera>().FirstOrDefault(c => c.gameObject.activeSelf);

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0f, 0f, 1f));
        }
    }
}
