// Unity stand-in: box colliders, ray and line casts, trigger messages and an orthographic camera.
// It is not Unity; the README names it.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>World bounds of the box, turned with its transform.</summary>
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Quaternion r = transform.rotation;
            Vector3 c = transform.position + r * center;
            Vector3 ex = r * new Vector3(size.x / 2, 0, 0), ey = r * new Vector3(0, size.y / 2, 0), ez = r * new Vector3(0, 0, size.z / 2);
            // Unlike Unity, which tests the turned box itself, casts and overlaps here use this
            // axis-aligned box that encloses it, so a turned box reaches further than it would in
            // Unity.
            var half = new Vector3(
                Math.Abs(ex.x) + Math.Abs(ey.x) + Math.Abs(ez.x),
                Math.Abs(ex.y) + Math.Abs(ey.y) + Math.Abs(ez.y),
                Math.Abs(ex.z) + Math.Abs(ey.z) + Math.Abs(ez.z));
            min = c - half;
            max = c + half;
        }
    }

    public static class Physics
    {
        internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        static List<BoxCollider> Boxes(int layerMask)
        {
            var boxes = new List<BoxCollider>();
            foreach (GameObject g in SceneLoop.objects)
            {
                if (g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
                {
                    foreach (Component c in g.components)
                    {
                        if (c is BoxCollider box && box.enabled)
                        {
                            boxes.Add(box);
                        }
                    }
                }
            }
            return boxes;
        }

        /// <summary>The nearest box along the segment, leaving out a box that holds the start point.</summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = ~0)
        {
            hitInfo = default;
            float best = float.MaxValue;
            Vector3 d = end - start;
            foreach (BoxCollider box in Boxes(layerMask))
            {
                box.Bounds(out Vector3 min, out Vector3 max);
                float enter = 0, exit = 1;
                bool inside = true;
                for (int axis = 0; axis < 3; axis++)
                {
                    float s = Get(start, axis), dir = Get(d, axis), lo = Get(min, axis), hi = Get(max, axis);
                    inside &= s > lo && s < hi;
                    if (Math.Abs(dir) < 1e-9f)
                    {
                        if (s < lo || s > hi)
                        {
                            exit = -1;
                        }
                        continue;
                    }
                    float t1 = (lo - s) / dir, t2 = (hi - s) / dir;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (!inside && enter <= exit && enter < best)
                {
                    best = enter;
                    hitInfo = new RaycastHit { point = start + d * enter, collider = box, distance = d.magnitude * enter };
                }
            }
            return best != float.MaxValue;
        }

        /// <summary>
        /// Unlike Unity, whose default mask leaves out the Ignore Raycast layer, this overload
        /// passes no mask, so Linecast's ~0 takes every layer. The length is also capped at 1e6.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) =>
            Linecast(ray.origin, ray.origin + ray.direction * Math.Min(maxDistance, 1e6f), out hitInfo);

        static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            a.Bounds(out Vector3 amin, out Vector3 amax);
            b.Bounds(out Vector3 bmin, out Vector3 bmax);
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
        }

        /// <summary>OnTriggerEnter on both objects in the frame two boxes, one a trigger, begin to overlap.</summary>
        internal static void Triggers()
        {
            // Unity sends trigger messages only when one box of the pair has a Rigidbody. This
            // stub needs none and sends no OnTriggerStay or OnTriggerExit.
            List<BoxCollider> boxes = Boxes(~0);
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if ((a.isTrigger || b.isTrigger) && Overlap(a, b))
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            Enter(a, b);
                            Enter(b, a);
                        }
                    }
                }
            }
            touching = now;
        }

        static void Enter(BoxCollider self, BoxCollider other)
        {
            foreach (Component c in self.gameObject.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.enabled && self.gameObject.activeInHierarchy)
                {
                    SceneLoop.Send(mb, "OnTriggerEnter", other);
                }
            }
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => SceneLoop.objects.Find(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();

        /// <summary>An orthographic ray through the screen point, along the camera's forward axis.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            // Always orthographic, unlike Unity, which uses a perspective projection for a camera
            // that is not orthographic.
            float half = Screen.height / 2f;
            Vector3 offset = transform.right * ((pos.x - Screen.width / 2f) / half * orthographicSize)
                + transform.up * ((pos.y - half) / half * orthographicSize);
            return new Ray(transform.position + offset, transform.forward);
        }
    }
}
