/*
 * Checks that LocalSaveSystem writes its save text to a file under the persistent data path and
 * that LoadGame restores the saved variables from it. The path is built from the folder, file name
 * and extension. The helpers from SaveSystemTests build a save setup with one string variable and
 * its load utility. A second part points at a file that does not exist, with debug on, and expects
 * only a warning.
 */
using System.IO;
using LANREVAN.ModularSetup;
using LANREVAN.SaveLoad;
using UnityEngine;
using Xunit;
using static Tests.SaveLoad.SaveSystemTests;

namespace Tests.SaveLoad
{
    public class LocalSaveSystemTests : Scene
    {
        [Fact]
        public void SaveGameWritesTheTextToItsFileAndLoadGameReadsItBack()
        {
            // A fresh temporary folder keeps this test's save files apart from any other run.
            EngineHost.PersistentDataPath = TempFolder();
            var name = Saved<StringVariable>("name");
            var system = System<LocalSaveSystem>(File("player", new[] { name }, load: new[] { Asset<StringVariableValueLoadUtility>() }));
            Get<StringReference>(system, "saveFolderName").value = "saves";
            Get<StringReference>(system, "fileName").value = "slot1";
            Get<StringReference>(system, "fileExtension").value = ".sav";
            var loadedGame = Count(Get<UnityEvent>(system, "onLoadGame"));
            name.value = "Ada";

            system.SaveGame();
            // The value is changed after saving, so the check after loading shows it came from the
            // file.
            name.value = "Bob";
            system.LoadGame();

            var path = Path.Combine(EngineHost.PersistentDataPath, "saves", "slot1.sav");
            // The file holds one BinaryReader-readable string, length-prefixed, equal to the
            // saveGameData text.
            using (var reader = new BinaryReader(System.IO.File.OpenRead(path)))
                Assert.Equal(Get<StringReference>(system, "saveGameData").value, reader.ReadString());
            Assert.Equal("Ada", name.value);
            Assert.Equal(1, loadedGame());

            // A missing file (debug on) only warns: nothing is loaded and no event is raised.
            system.debug = true;
            Get<StringReference>(system, "fileName").value = "slot2";
            name.value = "Bob";
            system.LoadGame();
            // The warning must name the full path that was looked for, built the same way as the
            // saved file's path.
            Assert.Contains(EngineHost.Warnings, w => w.Contains("save file not found at " + Path.Combine(EngineHost.PersistentDataPath, "saves", "slot2.sav")));
            Assert.Equal("Bob", name.value);
            Assert.Equal(1, loadedGame());
        }
    }
}
