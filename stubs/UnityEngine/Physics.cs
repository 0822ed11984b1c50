// Stand-in for part of the Unity engine (headless): the orthographic Camera (Camera.main), colliders
// and Physics.Raycast against the enabled BoxColliders of active objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An orthographic camera looking along +z from its transform's position (its rotation is ignored).
    /// Screen pixel (0,0) is the bottom left; the view spans 2*orthographicSize world units in height
    /// and 2*orthographicSize*aspect in width; aspect defaults to Screen.width/Screen.height.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        internal static Camera s_Main;
        float m_Aspect = -1f;

        public bool orthographic { get; set; }
        float m_OrthographicSize = 5f;
        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public float fieldOfView { get; set; }
        public float nearClipPlane { get; set; }
        public float farClipPlane { get; set; }
        public int cullingMask { get; set; }

        Camera() { orthographic = true; nearClipPlane = 0.3f; farClipPlane = 1000f; fieldOfView = 60f; cullingMask = -1; }

        public float aspect
        {
            get { return m_Aspect > 0f ? m_Aspect : (float)Screen.width / Screen.height; }
            set { m_Aspect = value; }
        }

        /// <summary>The first enabled camera tagged "MainCamera" on an active object; one is made if the scene has none.</summary>
        public static Camera main
        {
            get
            {
                if (s_Main != null && s_Main.isActiveAndEnabled && s_Main.gameObject.CompareTag("MainCamera")) return s_Main;
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                {
                    if (c.enabled && c.gameObject.CompareTag("MainCamera")) { s_Main = c; return c; }
                }
                GameObject go = new GameObject("Main Camera");
                go.tag = "MainCamera";
                go.transform.position = new Vector3(0f, 0f, -10f);
                s_Main = go.AddComponent<Camera>();
                return s_Main;
            }
        }

        float HalfHeight { get { return m_OrthographicSize; } }
        float HalfWidth { get { return m_OrthographicSize * aspect; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * HalfWidth, c.y + (p.y / Screen.height - 0.5f) * 2f * HalfHeight, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(((w.x - c.x) / (2f * HalfWidth) + 0.5f) * Screen.width, ((w.y - c.y) / (2f * HalfHeight) + 0.5f) * Screen.height, w.z - c.z);
        }

        /// <summary>A ray from the near plane through the pixel, along +z.</summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 o = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            return new Ray(o, Vector3.forward);
        }
    }

    public class Collider : Component
    {
        internal bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public sealed class BoxCollider : Collider
    {
        Vector3 m_Center = Vector3.zero;
        Vector3 m_Size = Vector3.one;

        /// <summary>World box: the transform's position (plus center scaled) ± size * lossyScale / 2; rotation ignored.</summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 c = transform.position + Vector3.Scale(m_Center, s);
                Vector3 sz = Vector3.Scale(m_Size, s);
                return new Bounds(c, new Vector3(Math.Abs(sz.x), Math.Abs(sz.y), Math.Abs(sz.z)));
            }
        }
    }

    public struct Bounds
    {
        Vector3 m_Center, m_Extents;
        public Bounds(Vector3 center, Vector3 size) { m_Center = center; m_Extents = size * 0.5f; }
        public Vector3 min { get { return m_Center - m_Extents; } }
        public Vector3 max { get { return m_Center + m_Extents; } }

        /// <summary>Slab test; distance along the (normalized) ray to the entry point (0 if inside).</summary>
        public bool IntersectRay(Ray ray, out float distance)
        {
            distance = 0f;
            double tmin = double.NegativeInfinity, tmax = double.PositiveInfinity;
            Vector3 o = ray.origin, d = ray.direction, lo = min, hi = max;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return false;
                    continue;
                }
                double t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                if (t1 > t2) { double x = t1; t1 = t2; t2 = x; }
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            if (tmax < 0) return false;
            distance = (float)Math.Max(0.0, tmin);
            return true;
        }
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;

        public Collider collider { get { return m_Collider; } }
        public Transform transform { get { return m_Collider == null ? null : m_Collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>The nearest enabled BoxCollider of an active object that the ray enters within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = float.PositiveInfinity;
            bool found = false;
            foreach (BoxCollider c in Object.FindObjectsOfType<BoxCollider>())
            {
                if (!c.enabled) continue;
                float d;
                if (!c.bounds.IntersectRay(ray, out d) || d > maxDistance || d >= best) continue;
                best = d;
                found = true;
                hitInfo.m_Collider = c;
            }
            return found;
        }
    }
}
