/*
 * Loads a scene by name asynchronously and raises events around the load. LoadScene stores the
 * name in a shared string reference, fires the before-load event, starts the system if needed, and
 * runs LoadSceneRoutine, which holds activation until loading finishes, then activates the scene.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.SceneManagement;
using LANREVAN.ModularSetup;

namespace LANREVAN.SceneLoading
{
	[CreateAssetMenu(menuName = "ScriptableObjects/SceneLoading/Systems/SceneLoading")]
	public class SceneLoadingSystem : SystemBase
	{
		#region Vars

		[SubHeader("Refrences SET", order = 1)]
		[Space(order = 0)]
		[SerializeField] 
        private StringReference loadingScene;
        /// <summary>
        /// Kept as a field so ActivateScene can release activation on the operation that
        /// LoadSceneRoutine started.
        /// </summary>
        private AsyncOperation loadingAsyncOperation;

		[SubHeader("Events", order = 1)]
		[Space(order = 0)]
		[SerializeField]
		private UnityEvent OnBeforeSceneLoad;
        [SerializeField]
        private UnityEvent OnSceneLoading;
        [SerializeField]
        private UnityEvent OnSceneDoneLoading;

        #endregion

        public void LoadScene(StringVariable targetScene)
        {
            LoadScene(targetScene.value);
        }

        public void LoadScene(string targetScene)
        {
            DebugMessage.Log(debug, this, "Load scene");
            loadingScene.value = targetScene;

			OnBeforeSceneLoad.OnInvoke(this);

            if (!isSystemRunning)
			{
				StartSystem();
			}

            //Call coroutine load scene
            coroutineRunner.StartCoroutine(LoadSceneRoutine(targetScene));
        }

        IEnumerator LoadSceneRoutine(string sceneName)
        {
            DebugMessage.Log(debug, this, "Load scene routine");
            loadingAsyncOperation = SceneManager.LoadSceneAsync(sceneName);
            // Holding activation lets the done-loading event fire before the new scene replaces
            // the current one.
            loadingAsyncOperation.allowSceneActivation = false;

            OnSceneLoading.OnInvoke(this);

            // While activation is held, Unity stops reported progress at 0.9, so this marks the
            // point where loading is finished but the scene is not yet active.
            yield return new WaitUntil(()=> loadingAsyncOperation.progress == 0.9f);

            OnSceneDoneLoading.OnInvoke(this);

            ActivateScene();
        }

        void ActivateScene()
        {
            DebugMessage.Log(debug, this, "Activate Scene");
            loadingAsyncOperation.allowSceneActivation = true;
        }
    }
}
