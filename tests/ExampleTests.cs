using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ExampleTests : Scene
    {
        [Fact]
        public void ExampleRunsEverySection()
        {
            int code = 1;
            var text = Printed(() => code = Example.Program.Main());

            Assert.True(code == 0, text);
            // ModularSetup: an event heard by a repeating listener, and a system polling its condition.
            Assert.Contains("heard by 'Score Keeper': score is 3", text);
            Assert.Contains("condition 'Score reached three' is met (score 3)", text);
            Assert.Contains("'Score System' running: False", text);
            // Input and PlayerController: scripted axes and keys move and turn the player.
            Assert.Contains("'Vertical' held at 1 for 1s: player at (0.0, 3.0), facing 0 degrees", text);
            Assert.Contains("'Mouse X' held at 1 for 1s: player at (0.0, 3.0), facing 90 degrees", text);
            Assert.Contains("camera pitched down 35 degrees (its limit)", text);
            // Interaction: the interact key opens and closes the aimed door.
            var interaction = text.Substring(text.IndexOf("'Player Ray' aims at 'Door': 'Open Door', 1.50 m, can interact: True"));
            Assert.Contains("'Interact' key pressed", interaction);
            Assert.True(interaction.IndexOf("'Door' is now Open") < interaction.IndexOf("'Door' is now Closed"));
            // Incidents: a scenario run to its grade.
            Assert.Contains("Goal 'Name what you grab' of 'Kitchen fire' is completed", text);
            Assert.Contains("Incident 'Kitchen fire' is complete (2/2 goals)", text);
            // GameModes: a game mode chosen by type feeds the incident system.
            Assert.Contains("Mission 'Home safety' is set up; the scenario holds Attic fire, Flooded cellar", text);
            Assert.Contains("'Game Mode System': current game mode 'Campaign Game Mode'", text);
            Assert.Contains("Incident 'Flooded cellar' is complete (1/1 goals)", text);
            // Network: the login is refused by the game service stand-in.
            Assert.Contains("address setting 'Game Service Address': http://127.0.0.1:", text);
            Assert.Contains("Login refused: response code 424, login success False", text);
            // SaveLoad: the state is saved at the end, and the next session loads it.
            var saved = Regex.Match(text, "picks quality '(\\w+)'.*'Local Save System' saved (\\d+) session", RegexOptions.Singleline);
            Assert.True(saved.Success, text);
            EngineHost.Play();
            var next = Printed(() => Assert.True(Example.SaveLoadScene.Run()));
            Assert.Matches($"'Local Save System' loaded: quality '{saved.Groups[1]}', .* in {saved.Groups[2]} earlier session", next);
        }
    }
}
