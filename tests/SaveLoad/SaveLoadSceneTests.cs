using System.IO;
using Example;
using UnityEngine;
using Xunit;

namespace Tests.SaveLoad
{
    public class SaveLoadSceneTests : Scene
    {
        static string Session(bool quit = true) => Printed(() =>
        {
            Assert.True(SaveLoadScene.Run());
            if (quit) EngineHost.Quit();
        });

        [Fact]
        public void ExampleSectionKeepsTheStateBetweenSessionsAndSetsTheQualityProfile()
        {
            EngineHost.PersistentDataPath = TempFolder();

            var first = Session();
            Assert.DoesNotContain("loaded", first);
            Assert.Contains("Quality profile 'Low' applied: engine level 'Low'", first);
            Assert.True(SaveLoadScene.Saved);
            Assert.True(File.Exists(Path.Combine(EngineHost.PersistentDataPath, "saves", "example.save")));

            EngineHost.Play();
            var second = Session(quit: false);
            Assert.Contains("'Local Save System' loaded: quality 'Low', 0.02s played in 1 earlier session(s)", second);
            Assert.Contains("The player picks quality 'High'", second);
            Assert.Equal(2, QualitySettings.GetQualityLevel());
        }
    }
}
