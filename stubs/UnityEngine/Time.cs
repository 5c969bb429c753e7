// Stand-in for the Unity engine (not Unity itself): Time, advanced by the player loop one frame at a time.
namespace UnityEngine
{
    public class Time
    {
        static double gameTime, unscaledGameTime, realTime, levelLoadTime;
        static float delta, unscaledDelta;

        public static float time => (float)gameTime;
        public static double timeAsDouble => gameTime;
        public static double unscaledTimeAsDouble => unscaledGameTime;
        public static float realtimeSinceStartup => (float)realTime;
        public static double realtimeSinceStartupAsDouble => realTime;
        public static float deltaTime => delta;
        public static float unscaledDeltaTime => unscaledDelta;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Reset()
        {
            gameTime = unscaledGameTime = realTime = levelLoadTime = 0;
            delta = unscaledDelta = 0;
            timeScale = 1f;
            frameCount = 0;
        }

        internal static void Advance(float seconds)
        {
            frameCount++;
            unscaledDelta = seconds;
            // Unlike Unity, the scaled delta is not capped by a maximum delta time, so one long
            // step passes straight through.
            delta = seconds * timeScale;
            unscaledGameTime += seconds;
            realTime += seconds;
            gameTime += delta;
        }

        internal static void LevelLoaded() => levelLoadTime = gameTime;
    }
}
