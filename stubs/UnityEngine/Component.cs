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

        internal virtual void InternalAwake() { m_Awoken = true; }

        public T GetComponent<T>() { return ReferenceEquals(m_GameObject, null) ? default(T) : m_GameObject.GetComponent<T>(); }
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

        // ---------------------------------------------------------------- Invoke

        /// <summary>Calls the named method (any accessibility) after time seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
    }
}
