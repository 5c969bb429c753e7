// Stand-in for the Unity engine (not Unity itself): Application. isPlaying is true while the host runs
// the player; persistentDataPath is a folder the host sets; Quit ends the host's loop.
using System;

namespace UnityEngine
{
    public class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static bool isPlaying { get; internal set; }
        public static bool isFocused => true;
        public static string persistentDataPath { get; internal set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "unity-persistent");
        public static string version { get; internal set; } = "1.0";
        public static int targetFrameRate { get; set; } = -1;
        internal static bool quitRequested;

        public static event LogCallback logMessageReceived;
        public static event Action quitting;

        internal static void RaiseLog(string text, LogType type) => logMessageReceived?.Invoke(text, "", type);
        internal static void RaiseQuitting() => quitting?.Invoke();

        public static void Quit() => quitRequested = true;
        public static void Quit(int exitCode) => quitRequested = true;
    }
}
