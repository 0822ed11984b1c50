// Stand-in for part of the Unity engine (headless): Time, driven by Engine.Step, never by the wall clock.
namespace UnityEngine
{
    public static class Time
    {
        static float s_DeltaTime, s_UnscaledDeltaTime, s_Time, s_UnscaledTime, s_Realtime, s_FixedTime;
        static float s_TimeScale = 1f, s_FixedDeltaTime = 0.02f;
        static int s_FrameCount;
        internal static float s_FixedAccumulator;
        internal static bool s_InFixedUpdate;

        /// <summary>Scaled seconds of the current frame; inside FixedUpdate it is fixedDeltaTime.</summary>
        public static float deltaTime { get { return s_InFixedUpdate ? s_FixedDeltaTime : s_DeltaTime; } }
        public static float time { get { return s_Time; } }
        /// <summary>Unscaled seconds of all the steps since the start (or Engine.Reset).</summary>
        public static float realtimeSinceStartup { get { return s_Realtime; } }
        public static int frameCount { get { return s_FrameCount; } }
        public static float fixedDeltaTime { get { return s_FixedDeltaTime; } set { s_FixedDeltaTime = value; } }
        public static float maximumDeltaTime { get; set; }

        internal static void BeginFrame(float dt)
        {
            s_FrameCount++;
            s_UnscaledDeltaTime = dt;
            s_DeltaTime = dt * s_TimeScale;
            s_Time += s_DeltaTime;
            s_UnscaledTime += dt;
            s_Realtime += dt;
            s_FixedTime = s_Time;
        }

        internal static void ResetClock()
        {
            s_DeltaTime = s_UnscaledDeltaTime = s_Time = s_UnscaledTime = s_Realtime = s_FixedTime = 0f;
            s_TimeScale = 1f;
            s_FixedDeltaTime = 0.02f;
            s_FrameCount = 0;
            s_FixedAccumulator = 0f;
            s_InFixedUpdate = false;
        }

        static Time() { maximumDeltaTime = 0.3333333f; }
    }
}
