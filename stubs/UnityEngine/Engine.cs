// Stand-in for part of the Unity engine (headless): the host-facing Engine class (the player loop,
// Reset, input injection), the stand-ins' answers on a later frame (Engine.Later), the registry of
// live objects and the message dispatch by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static bool s_Dirty;
        static bool s_InStep;

        static MonoBehaviour[] s_MouseDownTargets;

        /// <summary>Raised once per Step, after all Update calls (before coroutines, Invoke timers and LateUpdate).</summary>
        public static event Action Frame;
        /// <summary>Raised by Reset(), after every object is gone: stand-ins drop their state.</summary>
        public static event Action Resetting;

        public static bool QuitRequested { get; internal set; }
        /// <summary>What Application.absoluteURL returns. Kept across Reset (a launch parameter).</summary>
        public static string LaunchUrl { get; set; }

        // ---------------------------------------------------------------- the player loop

        /// <summary>
        /// One frame of deltaTime seconds (unscaled): Start of new behaviours, FixedUpdate (0..n times at
        /// Time.fixedDeltaTime), OnMouseDown/OnMouseUp, Update, the Frame event and the actions given to Later,
        /// coroutines, Invoke timers, LateUpdate, then the objects given to Destroy go. Only active and enabled
        /// behaviours get messages; an exception in one is logged and the loop goes on.
        /// </summary>
        public static void Step(float deltaTime)
        {
            if (s_InStep) { Debug.LogError("Engine.Step called inside a step; ignored."); return; }
            s_InStep = true;
            try
            {
                if (deltaTime < 0f || float.IsNaN(deltaTime)) deltaTime = 0f;
                Time.BeginFrame(deltaTime);
                Input.BeginFrame();
                Compact();

                foreach (MonoBehaviour b in s_Behaviours.ToArray())
                {
                    if (IsEligible(b) && !b.m_Started) b.InternalStart();
                }

                Time.s_FixedAccumulator += Time.deltaTime;
                float fixedStep = Time.fixedDeltaTime;
                if (fixedStep > 0f)
                {
                    while (Time.s_FixedAccumulator >= fixedStep - 1e-6f)
                    {
                        Time.s_FixedAccumulator -= fixedStep;
                        Time.s_InFixedUpdate = true;
                        try { CallAll("FixedUpdate"); }
                        finally { Time.s_InFixedUpdate = false; }
                    }
                }

                SendMouseEvents();
                CallAll("Update");
                RaiseFrame();
                RunCoroutines();
                RunInvokes();
                CallAll("LateUpdate");
            }
            finally
            {
                Input.EndFrame();
                s_InStep = false;
            }
        }

        static bool IsEligible(MonoBehaviour b)
        {
            return !b.m_Destroyed && b.m_Enabled && b.m_Awoken && !ReferenceEquals(b.m_GameObject, null) && b.m_GameObject.activeInHierarchy;
        }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (!IsEligible(b)) continue;
                if (!b.m_Started)
                {
                    b.InternalStart();
                    if (!IsEligible(b)) continue;
                }
                if (Messages.Has(b.GetType(), message)) Messages.Send(b, message, null, false);
            }
        }

        static void RaiseFrame()
        {
            Action f = Frame;
            if (f != null)
            {
                foreach (Action a in f.GetInvocationList())
                {
                    try { a(); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            }
            RunLater();
        }

        // ---------------------------------------------------------------- answers on a later frame

        class LaterAction { public int frame; public Action action; }
        static readonly List<LaterAction> s_Later = new List<LaterAction>();
        static int s_Resets;

        /// <summary>
        /// Runs the action in the next Step, after the Frame event's handlers, never inside the current call:
        /// how the stand-ins answer. What an action queues waits for the Step after; an exception is logged;
        /// Reset drops what is waiting (also the rest of a Step's actions when one of them resets).
        /// </summary>
        public static void Later(Action action)
        {
            s_Later.Add(new LaterAction { frame = Time.frameCount, action = action });
        }

        static void RunLater()
        {
            int frame = Time.frameCount, resets = s_Resets;
            List<LaterAction> due = s_Later.FindAll(l => l.frame < frame);
            s_Later.RemoveAll(l => l.frame < frame);
            foreach (LaterAction l in due)
            {
                if (s_Resets != resets) break;
                try { l.action(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        static void SendMouseEvents()
        {
            if (Input.GetMouseButtonDown(0))
            {
                s_MouseDownTargets = null;
                GameObject hit = MousePick();
                if (!ReferenceEquals(hit, null))
                {
                    s_MouseDownTargets = hit.GetComponents<MonoBehaviour>();
                    foreach (MonoBehaviour mb in s_MouseDownTargets)
                        if (!mb.m_Destroyed && hit.activeInHierarchy) Messages.Send(mb, "OnMouseDown", null, false);
                }
            }
            if (Input.GetMouseButtonUp(0) && s_MouseDownTargets != null)
            {
                MonoBehaviour[] targets = s_MouseDownTargets;
                s_MouseDownTargets = null;
                GameObject hit = MousePick();
                foreach (MonoBehaviour mb in targets)
                {
                    if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) continue;
                    Messages.Send(mb, "OnMouseUp", null, false);
                    if (ReferenceEquals(hit, mb.m_GameObject)) Messages.Send(mb, "OnMouseUpAsButton", null, false);
                }
            }
        }

        static GameObject MousePick()
        {
            Camera cam = Camera.main;
            if (cam == null) return null;
            RaycastHit hit;
            if (!Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity)) return null;
            return hit.collider.gameObject;
        }

        // ---------------------------------------------------------------- input

        /// <summary>The mouse (button 0) for the next Step and after: position in pixels, button held or not.
        /// GetMouseButtonDown/Up are true during the Step in which the button state changes.</summary>
        public static void SetMouse(Vector3 screenPosition, bool buttonDown) { Input.SetPending(screenPosition, buttonDown); }

        /// <summary>A press and release of key during the next Step: GetKeyDown, GetKey and GetKeyUp are true in it.</summary>
        public static void PressKey(KeyCode key) { Input.PressPending(key); }

        // ---------------------------------------------------------------- reset

        /// <summary>
        /// Destroys every object (without sending messages), drops coroutines, timers, deferred destroys,
        /// the actions waiting for Later, Camera.main, input, resets the clock, Time.timeScale, Screen
        /// and QuitRequested, seeds Random afresh, reloads PlayerPrefs from disk (GAME_DATA_PATH read afresh), then
        /// raises Resetting.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed) GameObject.DestroyGameObject(go, false);
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Later.Clear();
            s_Resets++;
            s_MouseDownTargets = null;
            s_Dirty = false;
            Time.ResetClock();
            Input.ResetState();
            Camera.s_Main = null;
            Screen.ResetState();
            Random.Reseed();
            QuitRequested = false;
            PlayerPrefs.Reload();
            Action r = Resetting;
            if (r != null)
            {
                foreach (Action a in r.GetInvocationList())
                {
                    try { a(); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            }
        }

        // ---------------------------------------------------------------- registry

        internal static void RegisterObject(GameObject go) { s_Objects.Add(go); }

        internal static void RegisterComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) s_Behaviours.Add(mb);
        }

        internal static void ObjectsDestroyed() { s_Dirty = true; }

        static void Compact()
        {
            if (!s_Dirty) return;
            s_Dirty = false;
            s_Objects.RemoveAll(o => o.m_Destroyed);
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
        }

        /// <summary>Live objects of that type on active GameObjects, in creation order (FindObjectsOfType).</summary>
        internal static List<Object> FindLive(Type type)
        {
            List<Object> result = new List<Object>();
            bool wantObjects = type.IsAssignableFrom(typeof(GameObject));
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (go.m_Destroyed || !go.activeInHierarchy) continue;
                if (wantObjects) { result.Add(go); continue; }
                foreach (Component c in go.m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) result.Add(c);
            }
            return result;
        }
    }

    /// <summary>Unity's messages found by name: any accessibility, declared in the type or a base,
    /// most-derived first (a private method of a base is found by walking BaseType). Cached per type.</summary>
    internal static class Messages
    {
        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_Cache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

        static MethodInfo[] Candidates(Type type, string name)
        {
            Dictionary<string, MethodInfo[]> byName;
            if (!s_Cache.TryGetValue(type, out byName)) { byName = new Dictionary<string, MethodInfo[]>(); s_Cache[type] = byName; }
            MethodInfo[] found;
            if (byName.TryGetValue(name, out found)) return found;
            found = new MethodInfo[0];
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                List<MethodInfo> l = new List<MethodInfo>();
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) l.Add(m);
                }
                if (l.Count > 0) { found = l.ToArray(); break; }
            }
            byName[name] = found;
            return found;
        }

        internal static bool Has(Type type, string name) { return Candidates(type, name).Length > 0; }

        /// <summary>The method to call with arg (null: prefer the parameterless one).</summary>
        internal static MethodInfo Find(Type type, string name, object arg)
        {
            MethodInfo[] c = Candidates(type, name);
            MethodInfo none = null, one = null;
            foreach (MethodInfo m in c)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0) { if (none == null) none = m; }
                else if (one == null && (arg == null || ps[0].ParameterType.IsInstanceOfType(arg))) one = m;
            }
            if (arg != null) return one ?? none;
            return none ?? one;
        }

        internal static object Call(MonoBehaviour target, MethodInfo m, object arg)
        {
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { arg };
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        /// <summary>Calls the named message on target; a returned IEnumerator is started as a coroutine. False if there is no such method.</summary>
        internal static bool Send(MonoBehaviour target, string name, object arg, bool withArg)
        {
            MethodInfo m = Find(target.GetType(), name, withArg ? arg : null);
            if (m == null) return false;
            object r = Call(target, m, arg);
            IEnumerator e = r as IEnumerator;
            if (e != null && !target.m_Destroyed && (ReferenceEquals(target.m_GameObject, null) || target.m_GameObject.activeInHierarchy))
                Engine.StartCoroutine(target, e, null);
            return true;
        }
    }
}
