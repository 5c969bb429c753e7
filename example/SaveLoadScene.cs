/*
 * Builds a small scene in code that keeps the player's quality choice, play time and session list
 * in a local save file, then checks that a quality change takes effect. Run first makes three
 * quality profiles and gives the same profiles list to the quality system and to the quality load
 * utility. It then puts the three kept assets into one save file held by the local save system. An
 * inactive object gets a start hook (load, apply quality, count play time, in that order) and a
 * quit hook (add a session, then save); the object is activated and one frame is run. Run then
 * switches to the next profile down and returns whether both the quality system and the engine
 * level follow it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANREVAN.ModularSetup;
using LANREVAN.Quality;
using LANREVAN.SaveLoad;
using UnityEngine;
using static Example.Program;

namespace Example
{
    /// <summary>The player's state kept in a local save file (LANREVAN.SaveLoad) and the quality system set to a profile (LANREVAN.Quality).
    /// The save is loaded when the scene starts and written when the player quits.</summary>
    public static class SaveLoadScene
    {
        /// <summary>True once the state has been written at quit.</summary>
        public static bool Saved { get; private set; }

        /// <summary>
        /// Gets the named asset and gives it a GUID made from its name, lower-cased with spaces
        /// turned into hyphens, so "Play Time" becomes "play-time"; only assets fetched through
        /// this helper get such a GUID.
        /// </summary>
        static T Kept<T>(string name) where T : ScriptableObjectBase
        {
            var asset = Asset<T>(name);
            asset.GUID = name.ToLowerInvariant().Replace(' ', '-'); // the GUID the editor gives an asset
            return asset;
        }

        public static bool Run()
        {
            // Reset so that a second Run in the same process starts from false; only the
            // onSaveGame listener further down sets it true again.
            Saved = false;

            // Quality: the project's levels, and one profile per level, highest first.
            EngineHost.SetQualityLevels(1, "Low", "Medium", "High");
            var profiles = new List<QualityProfile>();
            // Profiles are added from highest to lowest, so index 0 is High (engine level 2), 1 is
            // Medium and 2 is Low; the default and the pick below rely on this order.
            foreach (var (name, level) in new[] { ("High", 2), ("Medium", 1), ("Low", 0) })
            {
                var profile = Kept<QualityProfile>(name);
                ((IntReference)EngineHost.GetField(profile, "projectQualityLevelIndex")).value = level;
                // The engine level is read when the profile raises its event, not when the
                // listener is added.
                Event(profile, "onProfile").AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] Quality profile '{profile.name}' applied: engine level '{QualitySettings.names[QualitySettings.GetQualityLevel()]}'"));
                profiles.Add(profile);
            }
            var qualitySystem = Asset<QualitySystem>("Quality System");
            ((QualityProfileRuntimeSetReference)EngineHost.GetField(qualitySystem, "qualityProfiles")).value = profiles;

            // The state the player keeps between sessions.
            var qualitySetting = Kept<QualityProfileVariable>("Quality Setting");
            // Medium is the starting value; it stands unless loading replaces it.
            qualitySetting.value = profiles[1];
            var playTime = Kept<FloatVariable>("Play Time");
            var sessions = Kept<StringRuntimeSet>("Sessions");

            var qualityLoad = Asset<QualityProfileVariableValueLoadUtility>("Quality Setting Load Utility");
            ((QualityProfileRuntimeSetReference)EngineHost.GetField(qualityLoad, "possibleSOs")).value = profiles;
            var file = EngineHost.Create<SaveSystem.SaveFile>();
            file.FileName.value = "Player";
            // The data list gets the three kept assets; the quality setting gets its own save
            // utility, and each kept asset has a matching copy utility (profile, float, string
            // set), so a new kept asset needs an entry in both lists.
            var data = (SaveSystem.SaveFile.DataList)EngineHost.GetField(file, "saveDataList");
            ((List<ScriptableObjectBase>)EngineHost.GetField(data, "dataList")).AddRange(new ScriptableObjectBase[] { qualitySetting, playTime, sessions });
            ((List<SaveUtility>)EngineHost.GetField(file, "saveUtilities")).Add(Asset<QualityProfileSOVariableValueSaveUtility>("Quality Setting Save Utility"));
            ((List<LoadUtility>)EngineHost.GetField(file, "copyUtilities")).AddRange(new LoadUtility[] {
                qualityLoad, Asset<FloatVariableValueLoadUtility>("Float Load Utility"), Asset<StringRuntimeSetItemsLoadUtility>("Sessions Load Utility") });

            var saveSystem = Asset<LocalSaveSystem>("Local Save System");
            EngineHost.SetField(saveSystem, "saveFiles", new[] { file });
            ((StringReference)EngineHost.GetField(saveSystem, "saveFolderName")).value = "saves";
            ((StringReference)EngineHost.GetField(saveSystem, "fileName")).value = "example";
            ((StringReference)EngineHost.GetField(saveSystem, "fileExtension")).value = ".save";
            Event(saveSystem, "onLoadGame").AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] '{saveSystem.name}' loaded: quality '{qualitySetting.value.name}', {playTime.value:0.00}s played in {sessions.itemsCount} earlier session(s)"));
            // This path is rebuilt from the same folder, name and extension set above rather than
            // read from the save system, so it must change along with them.
            Event(saveSystem, "onSaveGame").AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] '{saveSystem.name}' saved {sessions.itemsCount} session(s) to {System.IO.Path.Combine(Application.persistentDataPath, "saves", "example.save")}"));
            Event(saveSystem, "onSaveGame").AddListener(() => Saved = true);

            var playTimeCounter = Asset<FloatTimeCounter>("Play Time Counter");

            // The scene: load and apply the kept state on start, write it on quit.
            var boot = new GameObject("Save Load");
            // Kept inactive while components are added and listeners attached, so no component
            // starts up before its hooks are in place; SetActive(true) then brings them up with
            // every listener present.
            boot.SetActive(false);
            var onStart = boot.AddComponent<OnStartGameEvent>();
            // Start listeners run in the order added: loading comes first so that the quality
            // applied and the variable the counter counts into already hold what was loaded, not
            // the defaults.
            onStart.OnStart.AddListener(saveSystem.LoadGame);
            onStart.OnStart.AddListener(() => qualitySystem.SetQualityProfile(qualitySetting));
            onStart.OnStart.AddListener(() => playTimeCounter.StartCountingUp(playTime));
            var onQuit = boot.AddComponent<OnApplicationQuitGameEvent>();
            // The session entry is added before SaveGame so it goes into the file; its number is
            // one more than the sessions loaded, e.g. two earlier sessions give "Session 3".
            Event(onQuit, "onApplicationQuit").AddListener(() => sessions.Add($"Session {sessions.itemsCount + 1}: quality '{qualitySetting.value.name}'"));
            Event(onQuit, "onApplicationQuit").AddListener(saveSystem.SaveGame);
            boot.SetActive(true);
            EngineHost.Frame();

            // In the options menu the player picks the next profile down (after the lowest, the highest again).
            var picked = profiles[(profiles.IndexOf(qualitySetting.value) + 1) % profiles.Count];
            // The pick above: a loaded Medium (index 1) gives index 2, Low; Low (index 2) wraps
            // through the modulo to 0, High; a value not in the list gives IndexOf -1 and so index
            // 0.
            Console.WriteLine($"[{Time.time:0.00}s] The player picks quality '{picked.name}' in the options");
            qualitySetting.value = picked;
            // Setting the variable alone only changes the kept value; the profile is applied
            // through the same call the start hook uses.
            qualitySystem.SetQualityProfile(qualitySetting);

            var current = ((QualityProfileReference)EngineHost.GetField(qualitySystem, "currentProfile")).value;
            // Passes only when the system's current profile is the picked one and the engine level
            // equals that profile's index, e.g. picking Low needs engine level 0.
            return current == picked && QualitySettings.GetQualityLevel() == picked.ProjectQualityLevelIndex.value;
        }
    }
}
