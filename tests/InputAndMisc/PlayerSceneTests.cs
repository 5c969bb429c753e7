using System;
using System.IO;
using Xunit;

namespace Tests.InputAndMisc
{
    public class PlayerSceneTests : Scene
    {
        [Fact]
        public void PlayerSectionWalksTurnsLooksAndInteractsFromScriptedInput()
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            bool ok;
            try { ok = Example.PlayerScene.Run(); }
            finally { Console.SetOut(console); }

            var text = output.ToString();
            Assert.True(ok, text);
            Assert.Contains("'Vertical' held at 1 for 1s: player at (0.0, 3.0), facing 0 degrees", text);
            Assert.Contains("'Mouse X' held at 1 for 1s: player at (0.0, 3.0), facing 90 degrees", text);
            Assert.Contains("'Interact' key pressed: the player at (1.5, 3.0) interacts", text);
            Assert.Contains("'Player Input System' running: False", text);
        }
    }
}
