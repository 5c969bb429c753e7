/*
 * Exercises SaveSystem packing registered ScriptableObjects into one save text and spreading that
 * text back into them on load, with per-type save and load utilities. Saved gives an asset the
 * GUID the load side matches on. File builds a SaveFile from a name, a data list and its
 * utilities, and System assigns the files. SaveAndLoad saves, lets the test change the objects,
 * copies the save text into the load reference and loads. Decode and List each peel one base64
 * JSON layer of the save format, which the format test walks through layer by layer.
 */
using System.Collections.Generic;
using System.Linq;
using LANREVAN.ModularSetup;
using LANREVAN.Quality;
using LANREVAN.SaveLoad;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Xunit;
using SaveFile = LANREVAN.SaveLoad.SaveSystem.SaveFile;

namespace Tests.SaveLoad
{
    public class SaveSystemTests : Scene
    {
        /// <summary>An asset with the GUID the editor would have given it.</summary>
        internal static T Saved<T>(string guid) where T : ScriptableObjectBase
        {
            var asset = Asset<T>(guid);
            // Name and GUID are the same string. Objects made with Asset alone get no GUID, and
            // the missing-GUID test relies on that difference.
            asset.GUID = guid;
            return asset;
        }

        internal static SaveFile File(string name, IEnumerable<ScriptableObjectBase> data, IEnumerable<SaveUtility> save = null, IEnumerable<LoadUtility> load = null)
        {
            var file = EngineHost.Create<SaveFile>();
            file.FileName.value = name;
            // The data list sits one level down inside saveDataList, so it takes two reflective
            // lookups. The save text later shows it as a dataList of instance IDs.
            Get<List<ScriptableObjectBase>>(Get<object>(file, "saveDataList"), "dataList").AddRange(data);
            // A null utility argument becomes an empty array, so a file given no utilities still
            // gets empty lists rather than nothing added.
            Get<List<SaveUtility>>(file, "saveUtilities").AddRange(save ?? new SaveUtility[0]);
            Get<List<LoadUtility>>(file, "copyUtilities").AddRange(load ?? new LoadUtility[0]);
            return file;
        }

        internal static T System<T>(params SaveFile[] files) where T : SaveSystem
        {
            var system = Asset<T>();
            Set(system, "saveFiles", files);
            return system;
        }

        /// <summary>Hands the save text to the load side, as one StringVariable behind both references would.</summary>
        internal static void SaveAndLoad(SaveSystem system, System.Action between)
        {
            system.SaveGame();
            between();
            // SaveGame writes saveGameData and LoadGame reads loadGameData. Without this copy,
            // LoadGame finds an empty text and aborts, as the empty-text test shows.
            Get<StringReference>(system, "loadGameData").value = Get<StringReference>(system, "saveGameData").value;
            system.LoadGame();
        }

        static string Decode(string base64) => SaveSystem.ConvertFromBase64(base64);
        /// <summary>
        /// Decodes one base64 layer and reads the JSON as a StringListContainer, returning its list
        /// of strings.
        /// </summary>
        static List<string> List(string base64) => JsonUtility.FromJson<SaveSystem.StringListContainer>(Decode(base64)).list;

        [Fact]
        public void SaveGamePacksVariablesAndSetsAndLoadGameSpreadsThemBack()
        {
            var name = Saved<StringVariable>("name");
            var sound = Saved<BoolVariable>("sound");
            var volume = Saved<FloatVariable>("volume");
            var visited = Saved<StringRuntimeSet>("visited");
            var owned = Saved<ScriptableObjectRuntimeSet>("owned");
            name.value = "Ada"; sound.value = true; volume.value = 0.75f;
            visited.SetItems(new List<string> { "harbour", "tower" });
            owned.SetItems(new List<ScriptableObjectBase> { name, volume });
            // Only load utilities are given. These plain variable and runtime-set types round-trip
            // without any save utility.
            var values = File("values", new ScriptableObjectBase[] { name, sound, volume },
                load: new LoadUtility[] { Asset<StringVariableValueLoadUtility>(), Asset<BoolVariableValueLoadUtility>(), Asset<FloatVariableValueLoadUtility>() });
            var sets = File("sets", new ScriptableObjectBase[] { visited, owned },
                load: new LoadUtility[] { Asset<StringRuntimeSetItemsLoadUtility>(), Asset<ScriptableObjectRuntimeSetItemsLoadUtility>() });
            var system = System<SaveSystem>(values, sets);
            // Counters are wired before saving, so each file's onSave and onLoad and the system's
            // onSaveGame and onLoadGame count from zero.
            var saved = new[] { values, sets }.Select(f => Count(Get<UnityEvent>(f, "onSave"))).ToList();
            var loaded = new[] { values, sets }.Select(f => Count(Get<UnityEvent>(f, "onLoad"))).ToList();
            var savedGame = Count(Get<UnityEvent>(system, "onSaveGame"));
            var loadedGame = Count(Get<UnityEvent>(system, "onLoadGame"));

            // Between saving and loading, every value and set is overwritten. Each assertion after
            // loading therefore proves the load restored it.
            SaveAndLoad(system, () =>
            {
                Assert.All(saved, n => Assert.Equal(1, n()));
                Assert.Equal(1, savedGame());
                Assert.Equal(0, loadedGame());
                name.value = "Bob"; sound.value = false; volume.value = 0f;
                visited.SetItems(new List<string>()); owned.SetItems(new List<ScriptableObjectBase> { sound });
            });

            Assert.Equal(("Ada", true, 0.75f), (name.value, sound.value, volume.value));
            Assert.Equal(new[] { "harbour", "tower" }, visited.GetItems());
            // owned gets back the very objects name and volume, in that order, not the sound it
            // held before loading.
            Assert.Equal(new ScriptableObjectBase[] { name, volume }, owned.GetItems());
            Assert.All(loaded, n => Assert.Equal(1, n()));
            Assert.Equal(1, loadedGame());
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void SaveTextIsFourLayersOfBase64JsonAndLoadReadsTheSameLayers()
        {
            var name = Saved<StringVariable>("name");
            name.value = "Ada";
            var system = System<SaveSystem>(File("player", new[] { name }, load: new[] { Asset<StringVariableValueLoadUtility>() }));
            system.SaveGame();

            // save text -> one text per file -> [name, data list, entries] -> one text per object -> the object's JSON
            var files = List(Get<StringReference>(system, "saveGameData").value);
            // One file means one entry. A file entry is a list of three: its name, its
            // saveDataList JSON and a base64 list of per-object entries.
            var file = List(Assert.Single(files));
            Assert.Equal("player", file[0]);
            Assert.Contains("\"dataList\":[{\"instanceID\":" + name.GetInstanceID() + "}]", file[1]);
            var json = Decode(Assert.Single(List(file[2])));
            Assert.Contains("\"GUID\":\"name\"", json);
            // Each object's JSON carries its GUID and its value, under the keys GUID and Value.
            Assert.Contains("\"Value\":\"Ada\"", json);

            // A text made by hand in the same layers loads as well.
            string B64(List<string> list) => SaveSystem.ConvertToBase64(JsonUtility.ToJson(new SaveSystem.StringListContainer { list = list }));
            // Each object entry is base64 of the raw object JSON, here with Ada changed to Eve,
            // and the list of entries gets one more B64 layer.
            var entries = B64(new List<string> { SaveSystem.ConvertToBase64(json.Replace("Ada", "Eve")) });
            // The file entry gets an empty string as its data list and still loads. Load therefore
            // matches objects by the GUID inside each object's JSON, not by the instance IDs in
            // the data list.
            Get<StringReference>(system, "loadGameData").value = B64(new List<string> { B64(new List<string> { "player", "", entries }) });
            system.LoadGame();
            Assert.Equal("Eve", name.value);
        }

        [Fact]
        public void EmptyTextUnknownFileAndMissingGuidAreReported()
        {
            var name = Saved<StringVariable>("name");
            var loose = Asset<IntVariable>("loose");
            var kept = File("kept", new[] { name }, load: new[] { Asset<StringVariableValueLoadUtility>() });
            var system = System<SaveSystem>(kept);
            var loadedGame = Count(Get<UnityEvent>(system, "onLoadGame"));

            // loadGameData was never set, so LoadGame logs that the text is empty and returns
            // without raising onLoadGame.
            system.LoadGame();
            Assert.True(Logged("The load data string is empty, abort"));
            Assert.Equal(0, loadedGame());

            // Data saved under a name no SaveFile has now: the known file still loads, the other is reported.
            name.value = "Ada";
            // old saves both kept and retired, so its text carries a file name that system has no
            // SaveFile for.
            var old = System<SaveSystem>(kept, File("retired", new ScriptableObjectBase[0]));
            old.SaveGame();
            name.value = "Bob";
            Get<StringReference>(system, "loadGameData").value = Get<StringReference>(old, "saveGameData").value;
            // kept still restores Ada, the retired entry is logged, and onLoadGame fires once
            // despite the unmatched file.
            system.LoadGame();
            Assert.Equal("Ada", name.value);
            Assert.True(Logged("retired loadfile could not be loaded into the game"));
            Assert.Equal(1, loadedGame());

            // An object without a GUID cannot be matched on load, so its file is not saved.
            var broken = File("broken", new ScriptableObjectBase[] { name, loose });
            var onSave = Count(Get<UnityEvent>(broken, "onSave"));
            var whole = System<SaveSystem>(kept, broken);
            // loose comes from Asset alone and has no GUID, so SaveGame reports it by name and
            // skips broken without raising its onSave. The first file in the text is kept.
            whole.SaveGame();
            Assert.Contains(EngineHost.Errors, e => e.Contains("Can't save file loose, no GUID assigned"));
            Assert.Equal(0, onSave());
            Assert.Equal("kept", List(List(Get<StringReference>(whole, "saveGameData").value)[0])[0]);
        }

        [Fact]
        public void AFileLeftOutOfTheSaveDoesNotStopTheOthersLoading()
        {
            var volume = Saved<FloatVariable>("volume");
            // note is made without a GUID, so journal is left out of the save. settings must still
            // round-trip and onLoadGame still fire once.
            var system = System<SaveSystem>(File("settings", new[] { volume }, load: new[] { Asset<FloatVariableValueLoadUtility>() }),
                File("journal", new[] { Asset<StringVariable>("note") }));
            var loadedGame = Count(Get<UnityEvent>(system, "onLoadGame"));
            volume.value = 0.75f;

            SaveAndLoad(system, () => volume.value = 0f);

            Assert.Equal(0.75f, volume.value);
            Assert.Equal(1, loadedGame());
        }

        [Fact]
        public void ProfileVariablesAreSavedByGuidOrNameAndMatchedBackOnTheNextRun()
        {
            // The PostProcessProfile assets are made by Asset, so only their names identify them
            // across the save.
            var high = Saved<QualityProfile>("high");
            var low = Saved<QualityProfile>("low");
            var bright = Asset<PostProcessProfile>("bright");
            var dark = Asset<PostProcessProfile>("dark");
            var quality = Saved<QualityProfileVariable>("quality");
            var look = Saved<PostProcessProfileVariable>("look");
            // Each load utility is given the candidates it picks the saved value from: quality
            // profiles for qualityLoad, post-process profiles for lookLoad.
            var qualityLoad = Asset<QualityProfileVariableValueLoadUtility>();
            Get<QualityProfileRuntimeSetReference>(qualityLoad, "possibleSOs").value = new List<QualityProfile> { high, low };
            var lookLoad = Asset<PostProcessProfileAssetVariableValueLoadUtility>();
            Get<PostProcessProfileRuntimeSetReference>(lookLoad, "possibleAssets").value = new List<PostProcessProfile> { bright, dark };
            var system = System<SaveSystem>(
                File("quality", new[] { quality }, new[] { Asset<QualityProfileSOVariableValueSaveUtility>() }, new[] { qualityLoad }),
                File("look", new[] { look }, new[] { Asset<PostProcessProfileVariableValueSaveUtility>() }, new[] { lookLoad }));
            quality.value = low;
            look.value = dark;

            // The next run makes the profiles anew, with new instance IDs.
            SaveAndLoad(system, () =>
            {
                quality.value = high;
                look.value = bright;
                // Frame lets the deferred Object.Destroy take effect before a new dark is made
                // under the same name. The candidate list is then refreshed, so only a match by
                // name can find the new object.
                Object.Destroy(dark);
                EngineHost.Frame();
                dark = Asset<PostProcessProfile>("dark");
                Get<PostProcessProfileRuntimeSetReference>(lookLoad, "possibleAssets").value = new List<PostProcessProfile> { bright, dark };
            });

            Assert.Same(low, quality.value);
            // The new dark is found, so look was matched by name. valueGUID then holds the key
            // each variable was matched on: low's GUID and dark's name.
            Assert.Same(dark, look.value);
            Assert.Equal("low", quality.valueGUID);
            Assert.Equal("dark", look.valueGUID);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void EachObjectGetsItsOwnUtilityOutputAndLoadTriesUtilitiesUntilOneFits()
        {
            var high = Saved<QualityProfile>("high");
            var low = Saved<QualityProfile>("low");
            var bright = Asset<PostProcessProfile>("bright");
            var quality = Saved<QualityProfileVariable>("quality");
            var look = Saved<PostProcessProfileVariable>("look");
            var name = Saved<StringVariable>("name");
            var qualityLoad = Asset<QualityProfileVariableValueLoadUtility>();
            Get<QualityProfileRuntimeSetReference>(qualityLoad, "possibleSOs").value = new List<QualityProfile> { high, low };
            var lookLoad = Asset<PostProcessProfileAssetVariableValueLoadUtility>();
            Get<PostProcessProfileRuntimeSetReference>(lookLoad, "possibleAssets").value = new List<PostProcessProfile> { bright };
            // Every save utility runs for every object; one that does not fit refuses it and leaves that object's output as it was.
            var file = File("mixed", new ScriptableObjectBase[] { quality, look, name },
                new SaveUtility[] { Asset<QualityProfileSOVariableValueSaveUtility>(), Asset<PostProcessProfileVariableValueSaveUtility>() },
                new LoadUtility[] { Asset<StringVariableValueLoadUtility>(), qualityLoad, lookLoad });
            var system = System<SaveSystem>(file);
            quality.value = low; look.value = bright; name.value = "Ada";

            SaveAndLoad(system, () => { quality.value = high; look.value = null; name.value = "Bob"; });

            // Holds one JSON per object in data-list order. Each carries its object's GUID, so
            // every object got its own output, including name, which neither save utility accepts.
            var jsons = Get<SaveSystem.StringListContainer>(file, "saveFileListEntryStringJsons").list;
            Assert.Equal(new[] { "quality", "look", "name" }, jsons.Select(j => JsonUtility.FromJson<GuidOnly>(j).GUID));
            // Load tries the load utilities in order until one fits each object: the string
            // utility for name, qualityLoad for quality and lookLoad for look.
            Assert.Same(low, quality.value);
            Assert.Same(bright, look.value);
            Assert.Equal("Ada", name.value);
        }

        [Fact]
        public void SoSaveUtilityRefusesAnUnsetValueOrAnotherVariableType()
        {
            var utility = Asset<QualityProfileSOVariableValueSaveUtility>();

            // Both a QualityProfileVariable with no value and a variable of another type make
            // StoreSaveDataInTarget return false with a null out value.
            Assert.False(utility.StoreSaveDataInTarget(Saved<QualityProfileVariable>("quality"), null, out var unset));
            Assert.False(utility.StoreSaveDataInTarget(Saved<StringVariable>("name"), null, out var other));
            Assert.Equal((null, null), (unset, other));
        }

        /// <summary>
        /// Reads only the GUID from each object JSON.
        /// </summary>
        class GuidOnly { public string GUID; }
    }
}
