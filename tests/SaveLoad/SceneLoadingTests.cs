/*
 * Exercises SceneLoadingSystem loading a scene named by a StringVariable. The name is copied into
 * loadingScene, the system reports running, and three events fire in order before the new scene
 * becomes active. Menu is the active scene when the test starts, as the recorded events show.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using LANREVAN.SceneLoading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests.SaveLoad
{
    public class SceneLoadingTests : Scene
    {
        [Fact]
        public void LoadSceneRaisesItsEventsAndActivatesTheScene()
        {
            EngineHost.Play("Menu", "Harbour");
            var system = Asset<SceneLoadingSystem>();
            var target = Asset<StringVariable>();
            target.value = "Harbour";
            var menuObject = new GameObject("Menu Camera");
            var order = new List<string>();
            // Each listener records its event name with the scene active at that moment. All three
            // still see Menu, so OnSceneDoneLoading fires before Harbour becomes active.
            foreach (var e in new[] { "OnBeforeSceneLoad", "OnSceneLoading", "OnSceneDoneLoading" })
                Get<UnityEvent>(system, e).AddListener(() => order.Add(e + " " + SceneManager.GetActiveScene().name));

            system.LoadScene(target);
            Assert.Equal("Harbour", Get<StringReference>(system, "loadingScene").value);
            Assert.True(system.isSystemRunning);
            Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "Harbour", 1f));

            Assert.Equal(new[] { "OnBeforeSceneLoad Menu", "OnSceneLoading Menu", "OnSceneDoneLoading Menu" }, order);
            // A destroyed GameObject compares as false, so the Menu Camera did not survive the
            // switch.
            Assert.False(menuObject);
        }
    }
}
