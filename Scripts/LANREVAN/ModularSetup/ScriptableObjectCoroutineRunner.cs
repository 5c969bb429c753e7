/*
 * Lazily created singleton component that runs coroutines for ScriptableObject assets on a hidden
 * GameObject kept across scene loads.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class ScriptableObjectCoroutineRunner : MonoBehaviourBase
    {
        static ScriptableObjectCoroutineRunner instance;

        [SerializeField]
        private UnityEvent onDestroyed;

        public UnityEvent OnDestroyed
        {
            get
            {
                return onDestroyed ?? (onDestroyed = new UnityEvent());
            }
        }

        public static ScriptableObjectCoroutineRunner Instance
        {
            get
            {
                // In edit mode this logs an error and pauses the editor, but it still goes on to
                // return or create a runner.
                if (!Application.isPlaying)
                {
                    Debug.LogError("Retrieving the coroutine runner should not happen in edit mode!");
                    Debug.Break();
                }

                // Unity's bool conversion treats a destroyed object as false, so a destroyed
                // runner is replaced here.
                if (instance)
                {
                    return instance;
                }

                // These flags keep the generated object out of saved scenes and builds.
                var go = new GameObject("[Scriptable Object Coroutine Runner]")
                {
                    hideFlags = HideFlags.DontSaveInEditor | HideFlags.DontSaveInBuild
                };

                DontDestroyOnLoad(go);

                instance = go.AddComponent<ScriptableObjectCoroutineRunner>();
                
                return instance;
            }
        }

        void OnDestroy()
        {
            // Destroying a duplicate runner leaves the current instance in place.
            if (instance != this)
                return;
            // Cleared first, so the next Instance access builds a fresh runner.
            instance = null;

            if (onDestroyed != null)
                onDestroyed.OnInvoke(this);

            StopAllCoroutines();
        }
    }
}
