/*
 * Persists the save string between sessions. StoreSaveGame, which the base SaveGame calls after
 * setting saveGameData, writes that string to a file under Application.persistentDataPath.
 * LoadGame reads the file back into loadGameData before the base LoadGame decodes it. Both use the
 * same path helpers, so the three string references must keep their values between saving and
 * loading.
 */
using System;
using LANREVAN.ModularSetup;
using System.IO;
using UnityEngine;

namespace LANREVAN.SaveLoad
{
    [CreateAssetMenu(menuName = "ScriptableObjects/SaveLoad/Systems/Local Save System")]
    public class LocalSaveSystem : SaveSystem
    {
        [Header("Local Save System", order = 0)]
        [HeaderInfo("Used to get the load data from the local save file and save the save data to the local save file", order = 1)]
        [SerializeField] private StringReference saveFolderName;
        [SerializeField] private StringReference fileName;
        [SerializeField] private StringReference fileExtension;

        /// <inheritdoc/>
        public override void LoadGame()
        {
            // A missing folder or file returns before base.LoadGame, so nothing is decoded and
            // onLoadGame is not raised.
            if(!Directory.Exists(GetSaveFolderPath()))
            {
                DebugMessage.LogWarning(debug, this, "Can't load file, save folder not found at " + GetSaveFolderPath());
                return;
            }
            if(!File.Exists(GetSaveFilePath()))
            {
                DebugMessage.LogWarning(debug, this, "Can't load file, save file not found at " + GetSaveFilePath());
                return;
            }
            try
            {
                using FileStream file = File.Open(GetSaveFilePath(), FileMode.Open);
                BinaryReader reader = new BinaryReader(file);
                // ReadString expects the length-prefixed string that BinaryWriter.Write produced
                // in StoreSaveGame.
                loadGameData.value = reader.ReadString();
                file.Close();
            }
            catch (Exception ex)
            {
                // A failed read is only logged, and base.LoadGame below still runs with whatever
                // loadGameData held before.
                DebugMessage.LogError(true, this, "Can't load local save game data: " + ex.ToString());
            }

            base.LoadGame();
        }

        /// <inheritdoc/>
        public override void StoreSaveGame()
        {
            CreateSaveFolder();

            // File.Create replaces any existing file, so each save overwrites the previous one.
            FileStream file = File.Create(GetSaveFilePath());
            BinaryWriter writer = new BinaryWriter(file);
            // A null value is written as an empty string, which the base LoadGame rejects as empty
            // on the next load.
            writer.Write(saveGameData.value ?? string.Empty);
            writer.Flush();
            file.Close();
        }

        // FILE METHODS
        void CreateSaveFolder()
        {
            if (!Directory.Exists(GetSaveFolderPath()))
            {
                DebugMessage.Log(debug, this, "Create save path @ " + GetSaveFolderPath());
                Directory.CreateDirectory(GetSaveFolderPath());
            }
        }
        string GetSaveFolderPath()
        {
            return Path.Combine(Application.persistentDataPath, saveFolderName.value);
        }
        string GetSaveFilePath()
        {
            // The extension is appended without a separator: "save" with ".dat" gives
            // folder/save.dat, while "dat" would give folder/savedat.
            return Path.Combine(GetSaveFolderPath(), fileName.value) + fileExtension.value;
        }
    }
}
