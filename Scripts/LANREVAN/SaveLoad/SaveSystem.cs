using System.Collections.Generic;
using LANREVAN.ModularSetup;
using System;
using UnityEngine;

namespace LANREVAN.SaveLoad
{
    /// <summary>
    /// Packs every SaveFile into one Base64 text in saveGameData. It also spreads a text placed in
    /// loadGameData back over the SaveFiles with matching names.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/SaveLoad/Systems/Save System")]
    public class SaveSystem : SystemBase
    {
        [Header("Save System", order = 0)]
        [HeaderInfo("Used to create a string for save data and to load data from the load data string(created outside the system)", order = 1)]
        [SerializeField] private SaveFile[] saveFiles;

        [field: SubHeader("Refrences SET")]
        [SerializeField] protected StringReference saveGameData;
        [field: SubHeader("Refrences GET")]
        [SerializeField] protected StringReference loadGameData;

        [field: UnityEngine.Space(order = 0), SubHeader("Events", order = 1)]
        [SerializeField] protected UnityEvent onSaveGame;
        [SerializeField] protected UnityEvent onLoadGame;

        /// <summary>
        /// Holds the last outer JSON before Base64 encoding, for inspection.
        /// </summary>
        [SerializeField] private string jsonSaveString;

        /// <summary>
        /// One container type is used at every level: the outer list of file texts, each file's
        /// [name, DataList JSON, entry list] and each entry list of object texts.
        /// </summary>
        private StringListContainer saveFileSaveList = new StringListContainer();
        [Serializable]
        public class StringListContainer : ClassBase
        {
            public List<string> list = new List<string>();
        }

        private StringListContainer loadFileLoadList = new StringListContainer();
        private List<StringListContainer> loadFileLoadEntryList = new List<StringListContainer>();

        /// <inheritdoc/>
        public virtual void SaveGame()
        {
            DebugMessage.Log(debug, this, "Save Game");

            /*
             * FILE => [file name , save list]
             * save list => [save file string file list]
             * save file string list => [[list entries name, json data depending on file type(more complaicated then variables)]]
             */
            saveFileSaveList.list = new List<string>();
            List<string> saveFileNames = new List<string>();

            foreach (SaveFile file in saveFiles)
            {
                // Load matches saved data to SaveFiles by this name, so every SaveFile needs a
                // unique name.
                if (saveFileNames.Contains(file.FileName.value))
                {
                    DebugMessage.LogError(true, this, "Duplicate name [" + file.FileName.value +"] in save files, STOP saving");
                }
                else
                {
                    saveFileNames.Add(file.FileName.value);
                }

                // Save already returns Base64 text, so the outer JSON holds one Base64 string per
                // file. A file whose Save returned null is left out.
                string saveFileString = file.Save();
                if (saveFileString != null)
                {
                    saveFileSaveList.list.Add(saveFileString);
                }
            }

            // Json the data list
            string saveJsonString = JsonUtility.ToJson(saveFileSaveList);
            jsonSaveString = saveJsonString;

            // convert Json to Base64
            string base64SaveString = ConvertToBase64(saveJsonString);

            // By this point one object's JSON has been Base64-encoded four times: as an entry,
            // inside the entry list, as the file text and as this outer text.
            saveGameData.value = base64SaveString;

            // This is a virtual hook. The base method only logs, and LocalSaveSystem writes
            // saveGameData to disk here.
            StoreSaveGame();

            // Raised after StoreSaveGame returns, so listeners run after any subclass has stored
            // the data.
            onSaveGame.OnInvoke(this);
        }

        /// <summary>
        /// Casts the inserted string to a new base64encoded string
        /// </summary>
        public static string ConvertToBase64(string convertData)
        {
            // UTF-8 is used on both sides; ConvertFromBase64 must decode with the same encoding to
            // round-trip the text.
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(convertData));
        }

        /// <summary>
        /// Casts the inserted string to a new base64decoded string
        /// </summary>
        public static string ConvertFromBase64(string convertData)
        {
            // Convert.FromBase64String throws FormatException on text that is not valid Base64.
            byte[] data = Convert.FromBase64String(convertData);
            return System.Text.Encoding.UTF8.GetString(data);
        }

        public virtual void StoreSaveGame()
        {
            DebugMessage.Log(debug, this, "Store Save Game Data");
        }

        /// <summary>
        /// Loads a bit64 string to a list of all saveobject variables
        /// </summary>
        public virtual void LoadGame()
        {
            DebugMessage.Log(debug, this, "Load Game");

            // An empty load text stops before any decoding, so no SaveFile is touched and
            // onLoadGame is not raised.
            if (loadGameData.value == null || loadGameData.value == "")
            {
                DebugMessage.LogWarning(true, this, "The load data string is empty, abort");
                return;
            }

            //get the load data
            loadFileLoadList.list = new List<string>();
            // convert from base 64
            string jsonString = ConvertFromBase64(loadGameData.value);
            // This reverses SaveGame's outer layer: each list entry is one SaveFile's Base64 text.
            loadFileLoadList = JsonUtility.FromJson<StringListContainer>(jsonString);

            // convert the real data string
            loadFileLoadEntryList = new List<StringListContainer>();
            foreach (string str in loadFileLoadList.list)
            {
                // Each decoded entry has the shape [file name, DataList JSON, Base64 entry list]
                // that SaveFile.Save builds. Load reads indexes 0 and 2.
                loadFileLoadEntryList.Add(JsonUtility.FromJson<StringListContainer>(ConvertFromBase64(str)));
            }

            //copy the loaded data from each load data string object 
            foreach (SaveFile file in saveFiles)
            {
                for (int i = 0; i < loadFileLoadEntryList.Count; i++)
                {
                    // Index 0 holds the file name, which Save writes first.
                    StringListContainer loadFile = loadFileLoadEntryList[i];
                    //get the loadfile for this saveFile
                    if (loadFile.list[0] == file.FileName.value)
                    {
                        DebugMessage.Log(debug, this, "Loading save file " + file.FileName.value);
                        // Matched entries are removed, so the ones left after every SaveFile has
                        // been checked are the unmatched ones reported below.
                        file.Load(loadFile);
                        // remove loaded file from list
                        loadFileLoadEntryList.Remove(loadFile);
                        break;
                    }
                    else if(i == loadFileLoadEntryList.Count - 1)
                    {
                        DebugMessage.LogWarning(true, this, "No loadfile found for saveFile " + file.FileName.value);
                    }

                }
            }

            // Leftover entries are data saved under a name that no current SaveFile has.
            if(loadFileLoadEntryList.Count > 0)
            {
                DebugMessage.LogWarning(true, this, "Not all loaded data could be loaded into the game");
                foreach(StringListContainer loadFile in loadFileLoadEntryList)
                {
                    DebugMessage.LogWarning(true, this, loadFile.list[0] + " loadfile could not be loaded into the game");
                }
            }

            onLoadGame.OnInvoke(this);
        }

        /// <summary>
        /// container class for all save things
        /// </summary>
        [Serializable]
        public class SaveFile : ClassBase
        {
            private StringListContainer saveFileStringList = new StringListContainer();


            [Header("Save File")]
            [SerializeField] protected StringReference fileName;

            [Serializable]
            public class DataList
            {
                [SerializeField] internal List<ModularSetup.ScriptableObjectBase> dataList = new List<ModularSetup.ScriptableObjectBase>();
            }

            /// <summary>
            /// These objects are saved and restored by this file. Each needs a non-empty GUID,
            /// because load finds the live object by GUID.
            /// </summary>
            [SerializeField] protected DataList saveDataList;

            [HeaderInfo("The Utilities used for saving and loading the SO's", order = 1)]
            [UnityEngine.Space(order = 0)]
            [SerializeField] protected List<SaveUtility> saveUtilities;
            /// <summary>
            /// These are tried in order for each loaded object. The first one returning true wins,
            /// and the rest are skipped for that object.
            /// </summary>
            [SerializeField] protected List<LoadUtility> copyUtilities;

            [SubHeader("Events", order = 1)]
            [UnityEngine.Space(order = 0)]
            [SerializeField] protected UnityEvent onSave;
            [SerializeField] protected UnityEvent onLoad;

            [SerializeField] private string saveFileJson;
            [SerializeField] private string saveFileListEntryStringJson;

            private StringListContainer saveFileListEntryString = new StringListContainer();
            [SerializeField, ReadOnly] private StringListContainer saveFileListEntryStringJsons = new StringListContainer();
            private List<ModularSetup.ScriptableObjectBase> loadFileListEntries = new List<ModularSetup.ScriptableObjectBase>();

            private StringListContainer loadDataListEntriesDataStringList = new StringListContainer();

            public StringReference FileName 
            { 
                get
                {
                    DebugMessage.Log(debug, this, "Get fileName");
                    return fileName;
                }
            }

            /// <summary>
            /// The string to be used for saving purposes.
            /// </summary>
            public string Save()
            {
                DebugMessage.Log(debug, this, "Save");

                // The file text is laid out as [0] file name, [1] JSON of saveDataList, [2] Base64
                // JSON of the per-object entries.
                saveFileStringList.list = new List<string>();
                // save file name
                saveFileStringList.list.Add(fileName.value);

                //json the data list containing all object to save
                saveFileStringList.list.Add(JsonUtility.ToJson(saveDataList));

                // store the save string title(or whatever) +value to save in a string
                saveFileListEntryString.list = new List<string>();
                saveFileListEntryStringJsons = new StringListContainer();

                //object serialzation
                foreach (ModularSetup.ScriptableObjectBase objectToSave in saveDataList.dataList)
                {
                    // Each object starts from no output, so a utility that throws for this object
                    // leaves null and never the previous object's text.
                    string saveUtilitySaveStringOut = null;

                    // Every save utility runs for every object, and the output of the last one that
                    // succeeds is what gets used. Utilities that reject the object leave it as it was.
                    foreach (SaveUtility saveUtility in saveUtilities)
                    {
                        try
                        {
                            if (saveUtility.StoreSaveDataInTarget(objectToSave, this, out string saveUtilityOut))
                            {
                                saveUtilitySaveStringOut = saveUtilityOut;
                                DebugMessage.Log(debug, this, "Succesfully stored save data for " + objectToSave);
                            }
                        }
                        catch (NullReferenceException)
                        {
                            DebugMessage.LogError(debug, this, ("Can't save. No save utility object assigned in " + fileName.value));
                        }
                        catch (Exception ex)
                        {
                            DebugMessage.LogError(true, this, "Can't save. " + ex.ToString());
                        }
                    }

                    // A missing GUID aborts the whole file with null, since Load can only match
                    // objects by GUID.
                    if (objectToSave.GUID == "" || objectToSave.GUID == null)
                    {
                        DebugMessage.LogError(true, this, "Can't save file " + objectToSave.name + ", no GUID assigned");
                        return null;
                    }

                    if (saveUtilitySaveStringOut != null)
                    {
                        saveFileListEntryString.list.Add(SaveSystem.ConvertToBase64(saveUtilitySaveStringOut));
                        saveFileListEntryStringJsons.list.Add(saveUtilitySaveStringOut);
                    }
                    else
                    {
                        // With no utility output, the object itself is serialized with
                        // JsonUtility.
                        string saveObjectJson = JsonUtility.ToJson(objectToSave);
                        saveFileListEntryString.list.Add(SaveSystem.ConvertToBase64(saveObjectJson));
                        saveFileListEntryStringJsons.list.Add(saveObjectJson);
                    }
                }


                //json the save string title(or whatever) + value list string
                //jsonned real data
                saveFileListEntryStringJson = JsonUtility.ToJson(saveFileListEntryString);

                //add the real jsonned data string to the file list string
                saveFileStringList.list.Add(SaveSystem.ConvertToBase64(saveFileListEntryStringJson));

                //onsave
                onSave.OnInvoke(this);

                //json the final string to save
                saveFileJson = JsonUtility.ToJson(saveFileStringList);

                //base 64 string to save
                return SaveSystem.ConvertToBase64(saveFileJson);
            }

            /// <summary>
            /// The string used for loading purposes.
            /// </summary>
            public void Load(StringListContainer loadData)
            {
                // Any decoding failure ends this file's load in the catch below, so onLoad is not
                // raised.
                try
                {
                    DebugMessage.Log(debug, this, "Load");

                    //get the string list
                    loadDataListEntriesDataStringList = JsonUtility.FromJson<StringListContainer>(SaveSystem.ConvertFromBase64(loadData.list[2]));
                    
                    //objects of the save file to load into the game
                    DebugMessage.Log(debug, this, "Clear load file list entries");
                    loadFileListEntries = new List<ModularSetup.ScriptableObjectBase>();

                    foreach (string objectSaveString in loadDataListEntriesDataStringList.list)
                    {
                        string objectStringData = SaveSystem.ConvertFromBase64(objectSaveString);

                        // This temporary instance only serves to read the saved GUID before the
                        // live object is known.
                        ModularSetup.ScriptableObjectBase newObject = ScriptableObject.CreateInstance<ModularSetup.ScriptableObjectBase>();

                        JsonUtility.FromJsonOverwrite(objectStringData, newObject);

                        //find the right scriptableobject in the game itself
                        for (int i = 0; i < saveDataList.dataList.Count; i++)
                        {
                            ModularSetup.ScriptableObjectBase saveDataObject = saveDataList.dataList[i];
                            if (saveDataObject.GUID == newObject.GUID)
                            {
                                DebugMessage.Log(debug, this, "Object found in the project " + saveDataObject);

                                //create a new instance of the object so that the copy in project files are not overwritten
                                newObject = UnityEngine.Object.Instantiate(saveDataObject);

                                //Assign the loaded values into the new instance
                                JsonUtility.FromJsonOverwrite(objectStringData, newObject);
                                loadFileListEntries.Add(newObject);

                                bool stored = false;
                                foreach (LoadUtility copyUtility in copyUtilities)
                                {
                                    try
                                    {
                                        // The live project object is the target, and the
                                        // instantiated copy carries the loaded values. The live
                                        // object changes only through a utility.
                                        if (copyUtility.StoreLoadDataInTarget(saveDataObject, newObject, objectStringData))
                                        {
                                            DebugMessage.Log(debug, this, "Succesfully stored load data in " + saveDataObject);
                                            stored = true;
                                            break;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        DebugMessage.LogError(true, this, "Cant use copyUtility. " + ex.ToString());
                                    }
                                }

                                if (!stored)
                                {
                                    DebugMessage.LogWarning(true, this, "No copy utility found in copyUtilities list for " + saveDataObject);
                                }

                                // GUIDs are taken as unique within dataList, so only the first
                                // match receives the data.
                                break;
                            }
                            else if (i == saveDataList.dataList.Count - 1)
                            {
                                // This warning can fire only at the last index, after every live
                                // object has been compared.
                                DebugMessage.LogWarning(debug, this, "No correct object found in the project for " + newObject.GUID + ". Skipping file");
                            }
                        }
                    }

                    onLoad.OnInvoke(this);
                }
                catch (Exception ex)
                {
                    DebugMessage.LogError(true, this, "Cant load data: " + ex.ToString());
                }
            }
        }
    }
}
