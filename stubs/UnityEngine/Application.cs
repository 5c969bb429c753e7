// Stand-in for the Unity engine (not Unity itself): Application. isPlaying is true while the host runs
// the player; persistentDataPath is a folder the host sets; Quit ends the host's loop.
namespace UnityEngine
{
    public class Application
    {
        public static bool isPlaying { get; internal set; }
        public static string persistentDataPath { get; internal set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "unity-persistent");
        public static int targetFrameRate { get; set; } = -1;
        internal static bool quitRequested;

        public static void Quit() => quitRequested = true;
    }
}
