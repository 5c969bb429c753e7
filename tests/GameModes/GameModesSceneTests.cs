using System;
using System.IO;
using Xunit;

namespace Tests.GameModes
{
    public class GameModesSceneTests : Scene
    {
        [Fact]
        public void ExampleSectionRunsTheChosenModesScenario()
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            bool done;
            try { done = Example.GameModesScene.Run(); }
            finally { Console.SetOut(console); }

            var text = output.ToString();
            Assert.True(done);
            Assert.Contains("Mission 'Home safety' is set up; the scenario holds Attic fire, Flooded cellar", text);
            Assert.Contains("'Game Mode System': current game mode 'Campaign Game Mode'", text);
            Assert.Contains("'Incident System': scenario is set up (2 incidents", text);
            Assert.Contains("Incident 'Flooded cellar' is complete (1/1 goals)", text);
            Assert.Contains("'Incident System' stopped; grade 10 of 10", text);
        }
    }
}
