// Stand-in for part of the Unity engine (headless): Component, Behaviour and MonoBehaviour
// (coroutines and Invoke are scheduled by Engine, see Coroutines.cs).
//
// A MonoBehaviour made with `new` (the game does `if (x == null) x = new X();`) has no GameObject.
// Chosen behaviour: such an object is NOT fake-null here; it is a live object (== null is false)
// until it is destroyed, its constructor runs, but it gets no messages (no Awake/Start/Update).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;

        public Component()
        {
            m_GameObject = GameObject.s_PendingOwner;
            GameObject.s_PendingOwner = null;
        }

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return ReferenceEquals(m_GameObject, null) ? null : m_GameObject.m_Transform; } }

        /// <summary>A component's name is its GameObject's name (the same storage).</summary>
        public override string name
        {
            get { return ReferenceEquals(m_GameObject, null) ? m_Name : m_GameObject.name; }
            set { if (ReferenceEquals(m_GameObject, null)) m_Name = value; else m_GameObject.name = value; }
        }

        public string tag
        {
            get { return ReferenceEquals(m_GameObject, null) ? "Untagged" : m_GameObject.tag; }
            set { if (!ReferenceEquals(m_GameObject, null)) m_GameObject.tag = value; }
        }
        public bool CompareTag(string t) { return tag == t; }

        internal virtual void InternalAwake() { m_Awoken = true; }

        public T GetComponent<T>() { return ReferenceEquals(m_GameObject, null) ? default(T) : m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return ReferenceEquals(m_GameObject, null) ? null : m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return ReferenceEquals(m_GameObject, null) ? new T[0] : m_GameObject.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return ReferenceEquals(m_GameObject, null) ? new Component[0] : m_GameObject.GetComponents(type); }
        public T GetComponentInChildren<T>() { return ReferenceEquals(m_GameObject, null) ? default(T) : m_GameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return ReferenceEquals(m_GameObject, null) ? default(T) : m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return ReferenceEquals(m_GameObject, null) ? new T[0] : m_GameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return ReferenceEquals(m_GameObject, null) ? new T[0] : m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return ReferenceEquals(m_GameObject, null) ? default(T) : m_GameObject.GetComponentInParent<T>(); }

        public void SendMessage(string methodName) { if (!ReferenceEquals(m_GameObject, null)) m_GameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { if (!ReferenceEquals(m_GameObject, null)) m_GameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { if (!ReferenceEquals(m_GameObject, null)) m_GameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { if (!ReferenceEquals(m_GameObject, null)) m_GameObject.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        internal bool m_EnableState;   // OnEnable sent and no OnDisable since

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (m_Destroyed || ReferenceEquals(m_GameObject, null) || !m_GameObject.activeInHierarchy) return;
                if (value) { InternalAwake(); InternalEnable(); }
                else InternalDisable();
            }
        }

        public bool isActiveAndEnabled { get { return m_Enabled && !m_Destroyed && !ReferenceEquals(m_GameObject, null) && m_GameObject.activeInHierarchy; } }

        internal virtual void InternalEnable() { m_EnableState = true; }
        internal virtual void InternalDisable() { m_EnableState = false; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        internal override void InternalAwake()
        {
            if (m_Awoken) return;
            m_Awoken = true;
            Messages.Send(this, "Awake", null, false);
        }

        internal override void InternalEnable()
        {
            if (m_EnableState) return;
            m_EnableState = true;
            Messages.Send(this, "OnEnable", null, false);
        }

        internal override void InternalDisable()
        {
            if (!m_EnableState) return;
            m_EnableState = false;
            Messages.Send(this, "OnDisable", null, false);
        }

        internal void InternalStart()
        {
            if (m_Started) return;
            m_Started = true;
            Messages.Send(this, "Start", null, false);
        }

        public static void print(object message) { Debug.Log(message); }

        // ---------------------------------------------------------------- coroutines

        /// <summary>Runs the routine at once up to its first yield; then the player loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!CanRunCoroutines()) return null;
            return Engine.StartCoroutine(this, routine, null);
        }

        /// <summary>Starts the named IEnumerator method (any accessibility, found through base classes).</summary>
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            if (!CanRunCoroutines()) return null;
            System.Reflection.MethodInfo m = Messages.Find(GetType(), methodName, value);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator e = (IEnumerator)Messages.Call(this, m, value);
            if (e == null) return null;
            return Engine.StartCoroutine(this, e, methodName);
        }

        bool CanRunCoroutines()
        {
            if (m_Destroyed) return false;
            if (!ReferenceEquals(m_GameObject, null) && !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return false;
            }
            return true;
        }

        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutine(this, routine, null, null); }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutine(this, null, routine, null); }
        public void StopCoroutine(string methodName) { Engine.StopCoroutine(this, null, null, methodName); }
        public void StopAllCoroutines() { Engine.StopCoroutinesOf(this); }

        // ---------------------------------------------------------------- Invoke

        /// <summary>Calls the named method (any accessibility) after time seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return Engine.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }
    }
}
