// Stand-in for part of the Unity engine (headless): Application, Screen, SystemInfo, SleepTimeout and
// Debug (which prints to the console).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, LinuxPlayer = 13,
    }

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
        public static bool isEditor { get { return false; } }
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
        public static string absoluteURL { get { return Engine.LaunchUrl ?? ""; } }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        /// <summary>Sets Engine.QuitRequested (the host ends its run loop).</summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Screen
    {
        static int s_Width = 1080, s_Height = 1920;
        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
        public static int sleepTimeout { get; set; }
        internal static void ResetState() { s_Width = 1080; s_Height = 1920; sleepTimeout = SleepTimeout.SystemSetting; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        static string s_Id, s_Path;
        /// <summary>Stable per device, and each save folder (GAME_DATA_PATH) is its own device: the SHA-1 of the folder's path, in hex (40 characters).</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                string path = Application.persistentDataPath;
                if (s_Id == null || s_Path != path)
                {
                    byte[] h = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes("ludo:" + path));
                    s_Id = Convert.ToHexString(h).ToLowerInvariant();
                    s_Path = path;
                }
                return s_Id;
            }
        }
    }

    /// <summary>Prints each message on its own line to the console (warnings and errors with a prefix).</summary>
    public static class Debug
    {
        static void Write(string prefix, object message)
        {
            Console.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
        }

        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
    }
}
