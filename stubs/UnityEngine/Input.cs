// Stand-in for part of the Unity engine (headless): Input as the host sets it for a frame
// (Engine.SetMouse, Engine.PressKey), and the KeyCode values.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
    }

    public static class Input
    {
        static Vector3 s_MousePosition, s_PendingMousePosition;
        static bool s_MouseHeld, s_PendingMouseHeld, s_MouseDown, s_MouseUp;
        static HashSet<KeyCode> s_PendingKeys = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_FrameKeys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get { return s_MousePosition; } }

        public static bool GetMouseButton(int button) { return button == 0 && s_MouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_MouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_MouseUp; }

        public static bool GetKey(KeyCode key) { return s_FrameKeys.Contains(key) || (key == KeyCode.Mouse0 && s_MouseHeld); }
        public static bool GetKeyDown(KeyCode key) { return s_FrameKeys.Contains(key) || (key == KeyCode.Mouse0 && s_MouseDown); }
        public static bool GetKeyUp(KeyCode key) { return s_FrameKeys.Contains(key) || (key == KeyCode.Mouse0 && s_MouseUp); }

        public static bool anyKey { get { return s_FrameKeys.Count > 0 || s_MouseHeld; } }
        public static bool anyKeyDown { get { return s_FrameKeys.Count > 0 || s_MouseDown; } }
        public static int touchCount { get { return 0; } }

        internal static void SetPending(Vector3 position, bool held) { s_PendingMousePosition = position; s_PendingMouseHeld = held; }
        internal static void PressPending(KeyCode key) { s_PendingKeys.Add(key); }

        internal static void BeginFrame()
        {
            bool was = s_MouseHeld;
            s_MousePosition = s_PendingMousePosition;
            s_MouseHeld = s_PendingMouseHeld;
            s_MouseDown = !was && s_MouseHeld;
            s_MouseUp = was && !s_MouseHeld;
            HashSet<KeyCode> k = s_FrameKeys;
            s_FrameKeys = s_PendingKeys;
            s_PendingKeys = k;
            s_PendingKeys.Clear();
        }

        internal static void EndFrame()
        {
            s_MouseDown = s_MouseUp = false;
            s_FrameKeys.Clear();
        }

        internal static void ResetState()
        {
            s_MousePosition = s_PendingMousePosition = Vector3.zero;
            s_MouseHeld = s_PendingMouseHeld = s_MouseDown = s_MouseUp = false;
            s_PendingKeys.Clear();
            s_FrameKeys.Clear();
        }
    }
}
