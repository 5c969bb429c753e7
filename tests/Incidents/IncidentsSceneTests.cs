using System;
using System.IO;
using Xunit;

namespace Tests.Incidents
{
    public class IncidentsSceneTests : Scene
    {
        [Fact]
        public void ExampleSectionRunsTheScenarioToItsGrade()
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            bool done;
            try { done = Example.IncidentsScene.Run(); }
            finally { Console.SetOut(console); }

            var text = output.ToString();
            Assert.True(done);
            Assert.Contains("'Incident System': scenario is set up (1 incidents, 'Scenario Is Setup' True)", text);
            Assert.Contains("Goal 'Name what you grab' of 'Kitchen fire' is completed", text);
            Assert.Contains("Goal 'Raise the alarm' of 'Kitchen fire' is completed", text);
            Assert.Contains("Incident 'Kitchen fire' is complete (2/2 goals)", text);
            Assert.Contains("'Incident System' stopped; grade 10 of 10", text);
        }
    }
}
