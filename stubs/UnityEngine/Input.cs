// Stand-in for part of the Unity engine (headless): Input as the host sets it for a frame
// (Engine.SetMouse, Engine.PressKey), and the KeyCode values.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The host sets mouse and key state between frames, and BeginFrame swaps it in for game code
    /// to read.
    /// </summary>
    public enum KeyCode
    {
Escape = 27, Space = 32,         A = 97, B = 98,         Mouse0 = 323,     }

    public static class Input
    {
        static Vector3 s_MousePosition, s_PendingMousePosition;
        static bool s_MouseHeld, s_PendingMouseHeld, s_MouseDown, s_MouseUp;
        static HashSet<KeyCode> s_PendingKeys = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_FrameKeys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get { return s_MousePosition; } }

        /// <summary>
        /// Only button 0 is tracked here, while Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_MouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_MouseUp; }

        public static bool GetKeyDown(KeyCode key) { return s_FrameKeys.Contains(key) || (key == KeyCode.Mouse0 && s_MouseDown); }
        /// <summary>
        /// This stub returns true on the frame a key is pressed, while Unity reports only the frame
        /// it is released.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) { return s_FrameKeys.Contains(key) || (key == KeyCode.Mouse0 && s_MouseUp); }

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
