// Stand-in for part of the Unity engine (headless): UnityEngine.Object with Unity's null semantics,
// Instantiate (deep copy with reference remapping), Destroy/DestroyImmediate and FindObjectsOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextInstanceID = 1;

        internal bool m_Destroyed;
        internal string m_Name = "";
        readonly int m_InstanceID;

        public Object()
        {
            m_InstanceID = s_NextInstanceID++;
        }

        public int GetInstanceID() { return m_InstanceID; }

        public virtual string name
        {
            // Reading name on a destroyed object still returns the stored name in this stub,
            // unlike Unity, which throws a MissingReferenceException.
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>True for a real null and for an object that has been destroyed ("Unity's null").</summary>
        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (ReferenceEquals(other, null) || !ReferenceEquals(o, null)) return this == o;
            return false;
        }
        public override int GetHashCode() { return m_InstanceID; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // ---------------------------------------------------------------- Instantiate

        public static T Instantiate<T>(T original) where T : Object { return (T)CloneObject(original, null, false, null); }

        internal class Pose
        {
            public Vector3 position; public Quaternion rotation;
        }

        static Object CloneObject(Object original, Transform parent, bool worldPositionStays, Pose pose)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (go == null && !ReferenceEquals(comp, null)) go = comp.m_GameObject;
            if (ReferenceEquals(go, null))
            {
                // An asset (Material, Sprite, ...): a field-by-field copy.
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                Cloner plain = new Cloner();
                plain.CopyFields(original, copy, original.GetType(), typeof(Object));
                copy.m_Name = original.name + "(Clone)";
                return copy;
            }

            Cloner c = new Cloner();
            GameObject clone = c.BuildStructure(go, null);
            clone.m_Name = go.name + "(Clone)";
            c.CopyAllFields();

            Transform src = go.transform, dst = clone.transform;
            if (pose != null) { dst.m_LocalPosition = pose.position; dst.m_LocalRotation = pose.rotation; }
            else if (ReferenceEquals(parent, null) || worldPositionStays) { dst.m_LocalPosition = src.position; dst.m_LocalRotation = src.rotation; }
            if (!IsNull(parent))
            {
                Vector3 wp = dst.m_LocalPosition; Quaternion wr = dst.m_LocalRotation;
                dst.SetParentInternal(parent, false, false);
                if (worldPositionStays || pose != null) { dst.rotation = wr; dst.position = wp; }
            }

            // The engine learns of the new objects only now, then Awake/OnEnable run as for new objects.
            foreach (GameObject g in c.m_NewObjects) Engine.RegisterObject(g);
            foreach (Component k in c.m_NewComponents) Engine.RegisterComponent(k);
            if (clone.activeInHierarchy) GameObject.NotifyActivation(clone, true);

            if (comp != null) return (Object)c.m_Map[comp];
            return clone;
        }

        /// <summary>Deep copy of a hierarchy: objects and components first, then every instance field.</summary>
        internal class Cloner
        {
            internal readonly Dictionary<object, object> m_Map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            internal readonly List<GameObject> m_NewObjects = new List<GameObject>();
            internal readonly List<Component> m_NewComponents = new List<Component>();
            readonly List<KeyValuePair<Component, Component>> m_Pairs = new List<KeyValuePair<Component, Component>>();

            internal GameObject BuildStructure(GameObject src, Transform parent)
            {
                GameObject dst = GameObject.CreateUnregistered(src.name);
                dst.m_ActiveSelf = src.m_ActiveSelf;
                dst.m_Tag = src.m_Tag;
                dst.layer = src.layer;
                m_Map[src] = dst;
                m_NewObjects.Add(dst);
                Transform st = src.transform, dt = dst.transform;
                m_Map[st] = dt;
                dt.m_LocalPosition = st.m_LocalPosition;
                dt.m_LocalRotation = st.m_LocalRotation;
                dt.m_LocalScale = st.m_LocalScale;
                m_Pairs.Add(new KeyValuePair<Component, Component>(st, dt));
                if (!ReferenceEquals(parent, null)) { dt.m_Parent = parent; parent.m_Children.Add(dt); }
                foreach (Component sc in src.m_Components)
                {
                    if (sc is Transform || sc.m_Destroyed) continue;
                    Component dc = dst.CreateComponent(sc.GetType());
                    m_Map[sc] = dc;
                    m_NewComponents.Add(dc);
                    m_Pairs.Add(new KeyValuePair<Component, Component>(sc, dc));
                }
                foreach (Transform child in st.m_Children)
                {
                    if (!child.m_Destroyed) BuildStructure(child.gameObject, dt);
                }
                return dst;
            }

            internal void CopyAllFields()
            {
                foreach (KeyValuePair<Component, Component> p in m_Pairs)
                {
                    if (p.Key is Transform)
                    {
                        CopyFields(p.Key, p.Value, p.Key.GetType(), typeof(Transform));
                        continue;
                    }
                    Behaviour sb = p.Key as Behaviour;
                    if (sb != null) ((Behaviour)p.Value).m_Enabled = sb.m_Enabled;
                    CopyFields(p.Key, p.Value, p.Key.GetType(), typeof(MonoBehaviour));
                }
            }

            /// <summary>Copies the instance fields declared in type t and its bases, down to (not including) stop and the engine's own bases.</summary>
            internal void CopyFields(object src, object dst, Type t, Type stop)
            {
                for (; t != null && t != stop && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                {
                    // Every instance field is copied, private ones without SerializeField
                    // included, unlike Unity's Instantiate, which copies only serialized fields
                    // and leaves the rest of the clone at its field initializers.
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(dst, CopyValue(f.GetValue(src)));
                    }
                }
            }

            internal object CopyValue(object v)
            {
                if (v == null) return null;
                Type t = v.GetType();
                if (t.IsPrimitive || t.IsEnum || v is string) return v;
                Object uo = v as Object;
                if (!ReferenceEquals(uo, null))
                {
                    object mapped;
                    return m_Map.TryGetValue(uo, out mapped) ? mapped : v;
                }
                if (t.IsValueType) return v;
                // Runtime listeners are not part of a copy (Unity copies only the scene's persistent ones).
                if (v is UnityEngine.Events.UnityEventBase) return Activator.CreateInstance(t, true);
                object done;
                if (m_Map.TryGetValue(v, out done)) return done;
                if (t.IsArray)
                {
                    Array a = (Array)v;
                    if (a.Rank != 1) return a.Clone();
                    Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                    m_Map[v] = na;
                    for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i)), i);
                    return na;
                }
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                {
                    IList l = (IList)v;
                    IList nl = (IList)Activator.CreateInstance(t, l.Count);
                    m_Map[v] = nl;
                    foreach (object e in l) nl.Add(CopyValue(e));
                    return nl;
                }
                if (Serialization.IsPlainSerializableClass(t))
                {
                    object n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                    m_Map[v] = n;
                    CopyFields(v, n, t, null);
                    return n;
                }
                // Anything else (dictionaries, delegates, non-serializable classes) is shared as it is.
                return v;
            }
        }

        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            // allowDestroyingAssets is ignored here, so an asset is destroyed either way, unlike
            // Unity, which refuses to destroy an asset and logs an error unless the flag is true.
            if (IsNull(obj)) return;
            GameObject go = obj as GameObject;
            if (!ReferenceEquals(go, null)) { GameObject.DestroyGameObject(go, true); return; }
            Component c = obj as Component;
            if (!ReferenceEquals(c, null))
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
                GameObject.DestroyComponent(c, true);
                return;
            }
            obj.m_Destroyed = true;
        }

        /// <summary>
        /// The body is empty in this stub, unlike Unity, where the target object survives the
        /// loading of a new scene.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        // ---------------------------------------------------------------- Find

        /// <summary>Live components (or GameObjects) of type T on active GameObjects, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> result = new List<T>();
            foreach (Object o in Engine.FindLive(typeof(T))) result.Add((T)o);
            return result.ToArray();
        }
    }
}
