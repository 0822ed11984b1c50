// Stand-in for part of the Unity engine (headless): coroutines and Invoke timers, scheduled by the
// player loop (Engine.Step), and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    /// <summary>A running coroutine; yielding it waits until it has finished.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal object m_Wait;
        internal int m_WaitFrame;
        internal float m_ResumeTime;
        internal readonly List<Coroutine> m_Waiters = new List<Coroutine>();

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    /// <summary>Waits while keepWaiting is true (it is an IEnumerator whose MoveNext returns keepWaiting).</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    /// <summary>A yielded AsyncOperation holds its coroutine while !isDone. isDone is set by the
    /// stand-in that owns the operation (the web stand-in, in this assembly).</summary>
    public class AsyncOperation : YieldInstruction
    {
        bool m_IsDone;
        /// <summary>
        /// Unity's AsyncOperation also has progress, priority and allowSceneActivation; this stub
        /// has only isDone and completed.
        /// </summary>
        public bool isDone
        {
            get { return m_IsDone; }
            internal set
            {
                bool was = m_IsDone;
                m_IsDone = value;
                if (value && !was && completed != null)
                {
                    try { completed(this); } catch (Exception e) { Debug.LogException(e); }
                }
            }
        }
        /// <summary>
        /// A handler added after the operation is done is never called here, while Unity calls such
        /// a handler at once.
        /// </summary>
        public event Action<AsyncOperation> completed;
    }

    public static partial class Engine
    {
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();

        class InvokeTimer { public MonoBehaviour owner; public string name; public float due; public float repeat; public bool cancelled; }
        static readonly List<InvokeTimer> s_Invokes = new List<InvokeTimer>();

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine co = new Coroutine { m_Owner = owner };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        /// <summary>Runs the coroutine until its next yield (a yielded IEnumerator runs as a nested child).</summary>
        static void Advance(Coroutine co)
        {
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.m_Done = true;
                    return;
                }
                if (co.m_Done) return;
                if (!more)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                IEnumerator child = y as IEnumerator;
                if (child != null) { co.m_Stack.Push(child); continue; }
                co.m_Wait = y;
                co.m_WaitFrame = Time.frameCount;
                WaitForSeconds ws = y as WaitForSeconds;
                if (ws != null) co.m_ResumeTime = Time.time + ws.m_Seconds;
                Coroutine other = y as Coroutine;
                if (other != null && !other.m_Done) other.m_Waiters.Add(co);
                return;
            }
        }

        /// <summary>A finished coroutine resumes at once those that yielded it.</summary>
        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            Coroutine[] waiters = co.m_Waiters.ToArray();
            co.m_Waiters.Clear();
            foreach (Coroutine w in waiters)
            {
                if (!w.m_Done && ReferenceEquals(w.m_Wait, co)) { w.m_Wait = null; Advance(w); }
            }
        }

        static bool IsReady(Coroutine co)
        {
            if (co.m_WaitFrame >= Time.frameCount) return false;
            object w = co.m_Wait;
            if (w == null) return true;
            if (w is WaitForSeconds) return Time.time >= co.m_ResumeTime - 1e-6f;
            Coroutine c = w as Coroutine;
            if (c != null) return c.m_Done;
            AsyncOperation op = w as AsyncOperation;
            if (op != null) return op.isDone;
            return true;
        }

        static void RunCoroutines()
        {
            s_Coroutines.RemoveAll(c => c.m_Done);
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                MonoBehaviour o = co.m_Owner;
                if (o.m_Destroyed || (!ReferenceEquals(o.m_GameObject, null) && !o.m_GameObject.activeInHierarchy)) { co.m_Done = true; continue; }
                if (!IsReady(co)) continue;
                co.m_Wait = null;
                Advance(co);
            }
        }

        internal static void StopCoroutinesOf(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_Coroutines) if (ReferenceEquals(co.m_Owner, owner)) co.m_Done = true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeat)
        {
            if (Messages.Find(owner.GetType(), methodName, null) == null)
            {
                Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            s_Invokes.Add(new InvokeTimer { owner = owner, name = methodName, due = Time.time + Math.Max(0f, time), repeat = repeat });
        }

        static void RunInvokes()
        {
            s_Invokes.RemoveAll(t => t.cancelled);
            foreach (InvokeTimer t in s_Invokes.ToArray())
            {
                if (t.cancelled) continue;
                if (t.owner.m_Destroyed) { t.cancelled = true; continue; }
                if (Time.time < t.due - 1e-6f) continue;
                if (t.repeat > 0f) t.due += t.repeat; else t.cancelled = true;
                MethodInfo m = Messages.Find(t.owner.GetType(), t.name, null);
                if (m != null) Messages.Call(t.owner, m, null);
            }
        }
    }
}
