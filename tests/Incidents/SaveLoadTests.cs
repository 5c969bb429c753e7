/*
 * Round-trips an incident runtime set through the local save system and the incident save and load
 * utilities. The first test saves to a temp folder, clears the goal flags, loads, and checks that
 * the set holds rebuilt goals carrying the saved flags. It then feeds the saved JSON to a set with
 * another GUID. The second test saves a name taken from a string variable and loads it again after
 * a restart of play.
 */
using System.Collections.Generic;
using System.IO;
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using LANREVAN.SaveLoad;
using UnityEngine;
using Xunit;

namespace Tests.Incidents
{
    public class SaveLoadTests : IncidentScene
    {
        [Fact]
        public void SavedIncidentSetLoadsBackWithItsGoalFlags()
        {
            EngineHost.PersistentDataPath = TempFolder();
            var done = Goal("raise");
            done.IsCompleted = true;
            done.StopCheck = true;
            var failed = Goal("call");
            failed.IsFailed = true;
            var scenario = Incidents(Incident("fire", done, failed), Incident("flood", Goal("pump")));
            // This GUID is written with the data and checked again on load.
            scenario.GUID = "scenario-guid";

            var file = EngineHost.Create<SaveSystem.SaveFile>();
            file.FileName.value = "incidents";
            Get<List<ScriptableObjectBase>>(Get<SaveSystem.SaveFile.DataList>(file, "saveDataList"), "dataList").Add(scenario);
            var saver = Asset<IncidentsRuntimeSetSaveUtility>();
            Get<List<SaveUtility>>(file, "saveUtilities").Add(saver);
            Get<List<LoadUtility>>(file, "copyUtilities").Add(Asset<IncidentsRuntimeSetLoadUtility>());
            var system = Asset<LocalSaveSystem>();
            Set(system, "saveFiles", new[] { file });
            Get<StringReference>(system, "saveFolderName").value = "saves";
            Get<StringReference>(system, "fileName").value = "game";
            Get<StringReference>(system, "fileExtension").value = ".sav";

            system.SaveGame();
            // The file path joins the persistent data path, the folder name, and the file name
            // with its extension.
            Assert.True(File.Exists(Path.Combine(EngineHost.PersistentDataPath, "saves", "game.sav")));
            // Clearing the flags before loading shows that they come back from the file rather
            // than from the old goal objects.
            done.IsCompleted = done.StopCheck = failed.IsFailed = false;
            system.LoadGame();

            var loaded = scenario.GetItems();
            Assert.Equal(new[] { "fire", "flood" }, loaded.ConvertAll(i => i.IncidentName.value));
            // Loading replaces the goals with new objects, so the flags must be read from the
            // loaded items, not from done and failed.
            Assert.NotSame(done, loaded[0].Goals[0]);
            Assert.Equal("raise", loaded[0].Goals[0].Title.value);
            Assert.True(loaded[0].Goals[0].IsCompleted && loaded[0].Goals[0].StopCheck && !loaded[0].Goals[0].IsFailed);
            Assert.True(loaded[0].Goals[1].IsFailed && !loaded[0].Goals[1].IsCompleted);
            Assert.Single(loaded[1].Goals);
            Assert.Empty(EngineHost.Errors);

            // Data saved from a set with another GUID is refused.
            var json = Get<string>(saver, "internalSODataJson");
            var other = Incidents();
            other.GUID = "other-guid";
            Assert.False(Asset<IncidentsRuntimeSetLoadUtility>().StoreLoadDataInTarget(other, null, json));
            Assert.True(Logged("incidents runtimeset object has changed"));
            Assert.Empty(other.GetItems());
        }

        [Fact]
        public void IncidentNamedFromAVariableKeepsItsNameOnTheNextRun()
        {
            var incident = Incident("leak");
            Shared<string, StringVariable>(incident, "incidentName").value = "Gas leak";
            Assert.True(Asset<IncidentsRuntimeSetSaveUtility>().StoreSaveDataInTarget(Incidents(incident), null, out var json));

            // Quit then Play start a new run, so the loaded name must come from the JSON and not
            // from the live variable.
            EngineHost.Quit();
            EngineHost.Play();
            var scenario = Incidents();
            Assert.True(Asset<IncidentsRuntimeSetLoadUtility>().StoreLoadDataInTarget(scenario, null, json));
            Assert.Equal("Gas leak", scenario.GetItems()[0].IncidentName.value);
        }
    }
}
