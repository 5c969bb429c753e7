/*
 * Serializes an incident runtime set into one JSON string for a save file. A
 * SaveIncidentRuntimeSet copies the set's GUID, label and ID. It then gets two strings per
 * incident: the incident's own JSON, and the JSON of a SaveIncident holding its resolved name, its
 * description and the JSON of each goal. The GUID copied here is what the load utility compares
 * before it restores anything.
 */
using LANREVAN.ModularSetup;
using LANREVAN.SaveLoad;
using static LANREVAN.SaveLoad.SaveSystem;
using System;
using UnityEngine;

namespace LANREVAN.Incidents
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/SaveLoad/SaveUtilities/IncidentsRuntimeSet")]
    public class IncidentsRuntimeSetSaveUtility : SaveUtility 
    {
        [Header("Incidents RuntimeSet Save Utility")] [HeaderInfo("Used to store goals and incident data from incidents runtimeset to json")]
        [SerializeField][ReadOnly]
        SaveIncidentRuntimeSet saveIncidentRuntimeSet;
        [SerializeField][ReadOnly]
        SaveIncident currentSaveIncident;
        [SerializeField][ReadOnly]
        string internalSODataJson;

        public override bool StoreSaveDataInTarget(object target, SaveFile saveFile, out string internalSOData)
        {
            // Assigned first so the out parameter is null on every failure path, both the type
            // mismatch and the caught exception.
            internalSOData = null;

            IncidentRuntimeSet targetRuntimeset = target as IncidentRuntimeSet;

            if (targetRuntimeset != null)
            {
                try
                {
                    saveIncidentRuntimeSet = CreateInstance<SaveIncidentRuntimeSet>();
                    saveIncidentRuntimeSet.GUID = targetRuntimeset.GUID;
                    saveIncidentRuntimeSet.label = targetRuntimeset.label;
                    saveIncidentRuntimeSet.ID = targetRuntimeset.ID;

                    //store multidata
                    foreach (Incident inc in targetRuntimeset.GetItems()) 
                    {
                        DebugMessage.Log(debug ,this, $"Convert incident({inc}) to save incident and store");
                        saveIncidentRuntimeSet.incidentRefrenceDataStrings.Add(JsonUtility.ToJson(inc));
                        
                        currentSaveIncident = CreateInstance<SaveIncident>();
                        // The resolved text is stored as constants, so the load utility can
                        // restore it without the variables that the incident JSON points at.
                        currentSaveIncident.IncidentName.constantValue = inc.IncidentName.value;
                        currentSaveIncident.IncidentDescription.constantValue = inc.IncidentDescription.value;
                        
                        foreach (IncidentGoal goal in inc.Goals)
                        {
                            // Writes the resolved text into the live goal's constant fields before
                            // serializing, so the goal JSON carries the text itself. This also
                            // changes the goal objects in the runtime set.
                            goal.Title.constantValue = goal.Title.value;
                            goal.Description.constantValue = goal.Description.value;
                            currentSaveIncident.saveGoalRefrenceDataStrings.Add(JsonUtility.ToJson(goal));
                        }

                        // Added after the incident's own JSON in the same pass, which keeps both
                        // lists in step by index.
                        saveIncidentRuntimeSet.saveIncidentRefrenceDataStrings.Add(JsonUtility.ToJson(currentSaveIncident));
                    }

                    //lastly return value
                    internalSOData = internalSODataJson = JsonUtility.ToJson(saveIncidentRuntimeSet);
                    return true;
                }
                catch (Exception e) 
                {
                    DebugMessage.LogError(true, this, $"Error in storing incident data. {e}");
                    return false;
                }
            }

            DebugMessage.LogWarning(debug, this, $"Cant save data, type mismatch");
            return false;
        }
    }
}
