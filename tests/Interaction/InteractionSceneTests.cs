using System;
using System.IO;
using Example;
using Xunit;

namespace Tests.Interaction
{
    public class InteractionSceneTests : Scene
    {
        [Fact]
        public void ExampleSectionOpensAndClosesTheAimedDoor()
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            bool ok;
            try { ok = PlayerScene.Run() && InteractionScene.Run(); }
            finally { Console.SetOut(console); }

            Assert.True(ok);
            var text = output.ToString();
            Assert.Contains("'Player Ray' aims at 'Door': 'Open Door', 1.50 m, can interact: True", text);
            Assert.True(text.IndexOf("'Door' is now Open") < text.IndexOf("'Door' is now Closed"));
            Assert.Contains("'Interact' key pressed: the player at (1.5, 3.0) interacts", text.Substring(text.IndexOf("aims at 'Door'")));
        }
    }
}
