// Stand-in for the Unity engine (not Unity itself): scenes by name over a scene list the host sets.
// A load runs over frames; its progress stops at 0.9 while allowSceneActivation is false; on activation
// the old scene's objects (all but DontDestroyOnLoad ones) are destroyed and the loaded scene becomes active.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene : IEquatable<Scene>
    {
        internal int handle;
        public string name => SceneManager.NameOf(handle);
        public GameObject[] GetRootGameObjects()
        {
            int h = handle;
            return Object.Live().OfType<GameObject>().Where(g => g.scene.handle == h && g.transform.parent == null).ToArray();
        }
        public bool Equals(Scene other) => handle == other.handle;
        public override bool Equals(object other) => other is Scene s && Equals(s);
        public override int GetHashCode() => handle;
        public static bool operator ==(Scene a, Scene b) => a.handle == b.handle;
        public static bool operator !=(Scene a, Scene b) => a.handle != b.handle;
    }

    public class SceneManager
    {
        internal static List<string> buildScenes = new List<string> { "Main" };
        static int active = 1;

        internal static string NameOf(int handle) => handle >= 1 && handle <= buildScenes.Count ? buildScenes[handle - 1] : null;

        internal static void Reset(IEnumerable<string> scenes)
        {
            buildScenes = scenes.ToList();
            active = buildScenes.Count > 0 ? 1 : 0;
        }

        public static Scene GetActiveScene() => new Scene { handle = active };

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            int handle = buildScenes.IndexOf(sceneName) + 1;
            if (handle == 0)
            {
                Debug.LogError($"No scene named '{sceneName}' in the host's scene list.");
                return null;
            }
            var op = new AsyncOperation();
            int frames = 0;
            PlayerLoop.Run(op, () =>
            {
                op.progressField = Math.Min(0.9f, 0.45f * ++frames);
                if (op.progressField < 0.9f || !op.allowSceneActivation) return false;
                Activate(handle);
                op.Complete();
                return true;
            });
            return op;
        }

        static void Activate(int handle)
        {
            foreach (var go in GetActiveScene().GetRootGameObjects())
                if (!go.dontDestroyOnLoad) go.DestroyNow();
            active = handle;
            Time.LevelLoaded();
        }
    }
}
