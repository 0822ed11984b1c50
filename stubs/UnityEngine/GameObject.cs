// Stand-in for part of the Unity engine (headless): GameObject with its components, activation
// (Awake/OnEnable/OnDisable as Unity sends them), SendMessage, and destruction.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Components sit in a plain list per object, and activation, SendMessage and destruction run
    /// their callbacks at once on the calling thread, walking the transform tree recursively;
    /// destroyed objects are only flagged and stay in memory.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        [ThreadStatic] internal static GameObject s_PendingOwner;

        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal string m_Tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }

        GameObject(string name, bool register)
        {
            m_Name = name ?? "";
            // Every object's transform is a RectTransform (a Transform), so UI code finds one everywhere.
            s_PendingOwner = this;
            m_Transform = new RectTransform();
            s_PendingOwner = null;
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (register)
            {
                Engine.RegisterObject(this);
            }
        }

        internal static GameObject CreateUnregistered(string name) { return new GameObject(name, false); }

        public override string name { get { return m_Name; } set { m_Name = value ?? ""; } }
        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// This stub keeps any int, while Unity accepts only layers 0 to 31 and logs an error for
        /// any other value.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// This stub stores any non-null string, while Unity rejects a tag that is not defined in
        /// its tag manager.
        /// </summary>
        public string tag { get { return m_Tag; } set { m_Tag = value ?? "Untagged"; } }
        public bool CompareTag(string t) { return m_Tag == t; }
        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed) return false;
                for (Transform t = m_Transform; !ReferenceEquals(t, null); t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_Destroyed || m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            bool now = activeInHierarchy;
            if (was != now) NotifyActivation(this, now);
        }

        /// <summary>
        /// The subtree of go has just become active (or inactive) in the hierarchy: Awake (once) and
        /// OnEnable for each behaviour, parents first; or OnDisable, with its coroutines stopped.
        /// </summary>
        internal static void NotifyActivation(GameObject go, bool active)
        {
            if (go.m_Destroyed) return;
            Component[] comps = go.m_Components.ToArray();
            foreach (Component c in comps)
            {
                if (c.m_Destroyed || !ReferenceEquals(c.m_GameObject, go)) continue;
                if (active)
                {
                    if (!go.activeInHierarchy) return;
                    c.InternalAwake();
                    Behaviour b = c as Behaviour;
                    if (b != null && b.m_Enabled && go.activeInHierarchy) b.InternalEnable();
                }
                else
                {
                    Behaviour b = c as Behaviour;
                    if (b != null) b.InternalDisable();
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null) Engine.StopCoroutinesOf(mb);
                }
            }
            Transform[] children = go.m_Transform.m_Children.ToArray();
            foreach (Transform child in children)
            {
                if (child.m_Destroyed || !child.m_GameObject.m_ActiveSelf) continue;
                if (active && !go.activeInHierarchy) return;
                NotifyActivation(child.m_GameObject, active);
            }
        }

        // ---------------------------------------------------------------- components

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Runs the constructor (non-public too), then Awake and OnEnable if the object is active.</summary>
        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType)) return m_Transform;
            Component c = CreateComponent(componentType);
            Engine.RegisterComponent(c);
            if (activeInHierarchy)
            {
                c.InternalAwake();
                Behaviour b = c as Behaviour;
                if (b != null && b.m_Enabled && activeInHierarchy) b.InternalEnable();
            }
            return c;
        }

        internal Component CreateComponent(Type t)
        {
            if (t.IsAbstract || !typeof(Component).IsAssignableFrom(t)) throw new ArgumentException("Cannot add component of type " + t.Name);
            Component c;
            GameObject prev = s_PendingOwner;
            s_PendingOwner = this;
            try { c = (Component)Activator.CreateInstance(t, true); }
            catch (System.Reflection.TargetInvocationException e) when (e.InnerException != null) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            finally { s_PendingOwner = prev; }
            c.m_GameObject = this;
            m_Components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> l = new List<T>();
            foreach (Component c in m_Components) if (!c.m_Destroyed && c is T) l.Add((T)(object)c);
            return l.ToArray();
        }

        /// <summary>The object itself first, then its parents.</summary>
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        /// <summary>
        /// This stub searches every parent whether it is active or not, while Unity's default
        /// overload skips components on inactive objects.
        /// </summary>
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = m_Transform; !ReferenceEquals(t, null); t = t.m_Parent)
            {
                Component c = t.m_GameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        /// <summary>
        /// Calls the named method (any accessibility, found through base classes, most-derived first,
        /// 0 or 1 parameter) on every MonoBehaviour of this object, enabled or not. As in Unity, nothing
        /// is sent to a destroyed or inactive object.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (!m_Destroyed && activeInHierarchy)
            {
                foreach (Component c in m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null) continue;
                    if (Messages.Send(mb, methodName, value, true)) received = true;
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---------------------------------------------------------------- destruction

        /// <summary>OnDisable (if active), OnDestroy (for behaviours that were awoken), for the whole subtree; then gone and detached.</summary>
        internal static void DestroyGameObject(GameObject go, bool sendMessages)
        {
            if (go.m_Destroyed) return;
            if (sendMessages && go.activeInHierarchy) NotifyActivation(go, false);
            List<GameObject> all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c.m_Destroyed) continue;
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null)
                    {
                        Engine.StopCoroutinesOf(mb);
                        if (sendMessages && mb.m_Awoken) Messages.Send(mb, "OnDestroy", null, false);
                    }
                }
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components) c.m_Destroyed = true;
                g.m_Destroyed = true;
            }
            Transform t = go.m_Transform;
            if (!ReferenceEquals(t.m_Parent, null))
            {
                t.m_Parent.m_Children.Remove(t);
                t.m_Parent = null;
            }
            Engine.ObjectsDestroyed();
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.m_Transform.m_Children) Collect(child.m_GameObject, all);
        }

        internal static void DestroyComponent(Component c, bool sendMessages)
        {
            if (c.m_Destroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) Engine.StopCoroutinesOf(mb);
            Behaviour b = c as Behaviour;
            if (sendMessages && b != null) b.InternalDisable();
            if (sendMessages && mb != null && mb.m_Awoken) Messages.Send(mb, "OnDestroy", null, false);
            c.m_Destroyed = true;
            if (!ReferenceEquals(c.m_GameObject, null)) c.m_GameObject.m_Components.Remove(c);
            Engine.ObjectsDestroyed();
        }
    }
}
