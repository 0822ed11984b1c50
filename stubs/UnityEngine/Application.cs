// Stand-in for part of the Unity engine (headless): Application, Screen, SystemInfo, SleepTimeout and
// Debug (which prints to the console).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17,
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Application
    {
        /// <summary>$GAME_DATA_PATH, read each time, else LocalApplicationData/ludo; the directory is created.</summary>
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                if (string.IsNullOrEmpty(p))
                {
                    string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    if (string.IsNullOrEmpty(root)) root = Path.GetTempPath();
                    p = Path.Combine(root, "ludo");
                }
                p = Path.GetFullPath(p);
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); } }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        public static string temporaryCachePath { get { return Path.GetTempPath(); } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return false; } }
        public static RuntimePlatform platform
        {
            get
            {
                if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
                if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXPlayer;
                return RuntimePlatform.LinuxPlayer;
            }
        }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; }
        public static string version { get { return "1.0"; } }
        public static string absoluteURL { get { return Engine.LaunchUrl ?? ""; } }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        /// <summary>Sets Engine.QuitRequested (the host ends its run loop).</summary>
        public static void Quit() { Engine.QuitRequested = true; }

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        /// <summary>Raised for every Debug message (lets a host or test watch errors).</summary>
        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback cb = logMessageReceived;
            if (cb != null) cb(condition, stackTrace, type);
        }
    }

    public static class Screen
    {
        static int s_Width = 1080, s_Height = 1920;
        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
        public static float dpi { get { return 420f; } }
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; }
        public static void SetResolution(int width, int height, bool fullscreen) { s_Width = width; s_Height = height; fullScreen = fullscreen; }
        internal static void ResetState() { s_Width = 1080; s_Height = 1920; sleepTimeout = SleepTimeout.SystemSetting; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        static string s_Id;
        /// <summary>Stable per machine: the SHA-1 of the machine name, in hex (40 characters).</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_Id == null)
                {
                    byte[] h = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes("ludo:" + Environment.MachineName));
                    s_Id = Convert.ToHexString(h).ToLowerInvariant();
                }
                return s_Id;
            }
        }
        public static string deviceModel { get { return "Headless"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    public class Logger : ILogger
    {
        public bool logEnabled { get; set; }
        internal Logger() { logEnabled = true; }
    }

    /// <summary>Prints each message on its own line to the console (warnings and errors with a prefix).</summary>
    public static class Debug
    {
        static readonly Logger s_Logger = new Logger();
        public static ILogger unityLogger { get { return s_Logger; } }
        public static ILogger logger { get { return s_Logger; } }
        public static bool isDebugBuild { get { return false; } }

        static void Write(string prefix, object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            if (s_Logger.logEnabled) Console.WriteLine(prefix + text);
            Application.RaiseLog(text, "", type);
        }

        public static void Log(object message) { Write("", message, LogType.Log); }
        public static void Log(object message, Object context) { Write("", message, LogType.Log); }
        public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args), LogType.Log); }
        public static void LogWarning(object message) { Write("Warning: ", message, LogType.Warning); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message, LogType.Warning); }
        public static void LogWarningFormat(string format, params object[] args) { Write("Warning: ", string.Format(format, args), LogType.Warning); }
        public static void LogError(object message) { Write("Error: ", message, LogType.Error); }
        public static void LogError(object message, Object context) { Write("Error: ", message, LogType.Error); }
        public static void LogErrorFormat(string format, params object[] args) { Write("Error: ", string.Format(format, args), LogType.Error); }
        public static void LogException(Exception exception) { Write("Exception: ", exception, LogType.Exception); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
        public static void Assert(bool condition) { if (!condition) Write("Assertion failed", "", LogType.Assert); }
        public static void Assert(bool condition, object message) { if (!condition) Write("Assertion failed: ", message, LogType.Assert); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void Break() { }
    }
}
