/*
 * Rebuilds an incident runtime set from the JSON text made by the save utility. The text is read
 * into a SaveIncidentRuntimeSet. If its GUID matches the target, each incident is recreated from
 * its own JSON, gets its name and description from the paired SaveIncident, and gets goals rebuilt
 * from that SaveIncident's goal JSON. The rebuilt incidents replace the target's items in one
 * final call, so a mismatch or any exception returns false before the target is changed.
 */
using LANREVAN.ModularSetup;
using LANREVAN.SaveLoad;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.Incidents
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/SaveLoad/LoadUtilities/IncidentsRuntimeSet")]
    public class IncidentsRuntimeSetLoadUtility : LoadUtility 
    {
        [Header("Incident RuntimeSet Load Utility")] [HeaderInfo("Used to load virtual incidents and goals data into the target runtimeset")]
        [SerializeField] [ReadOnly] SaveIncidentRuntimeSet saveIncidentRuntimeSet;
        /// <summary>
        /// saveIncident and loadIncidentGoal are reassigned for each incident and each goal, so
        /// after a load they hold only the last one read.
        /// </summary>
        [SerializeField] [ReadOnly] SaveIncident saveIncident;
        [SerializeField] [ReadOnly] IncidentGoal loadIncidentGoal;

        public override bool StoreLoadDataInTarget(object target, object copyData, string rawData)
        {
            DebugMessage.Log(debug, this, $"Store Load Data In Target({target})");

            IncidentRuntimeSet targetRuntimeset = target as IncidentRuntimeSet;

            if (targetRuntimeset == null) 
            {
                DebugMessage.LogError(true, this, $"Cant load data, type mismatch");
                return false;
            }

            try
            {
                saveIncidentRuntimeSet = CreateInstance<SaveIncidentRuntimeSet>();
                JsonUtility.FromJsonOverwrite(rawData, saveIncidentRuntimeSet);

                //out of sync, dont do anything and keep new version of these
                if (targetRuntimeset.GUID != saveIncidentRuntimeSet.GUID)
                {
                    DebugMessage.LogWarning(true, this, $"incidents runtimeset object has changed, cant load data");
                    DebugMessage.LogWarning(true, this, $"Runtimeset data from save file does not match current runtimeset data, STOP LOAD");
                    return false;
                }

                // index walks incidentRefrenceDataStrings in step with
                // saveIncidentRefrenceDataStrings. The save utility appends to both lists in the
                // same loop pass, so entry i of each belongs to the same incident. If the second
                // list is shorter, the lookup throws and the catch returns false.
                int index = 0;

                //populate
                //get data per save inci and add the corresponding goals from goal ref array
                foreach (string rawIncData in saveIncidentRuntimeSet.saveIncidentRefrenceDataStrings)
                {
                    DebugMessage.Log(debug, this, $"Add save incident to save incident runtimeset");
                    Incident virtualIncident = CreateInstance<Incident>();
                    JsonUtility.FromJsonOverwrite(saveIncidentRuntimeSet.incidentRefrenceDataStrings[index], virtualIncident);
                    // The incident is collected in the scratch set rather than the target, so a
                    // failure later in the loop leaves the target's items as they were.
                    saveIncidentRuntimeSet.Add(virtualIncident);

                    saveIncident = CreateInstance<SaveIncident>();
                    JsonUtility.FromJsonOverwrite(rawIncData, saveIncident);

                    // The incident JSON points at text variables by instance ID, which holds only
                    // within one run, so the texts come from the save incident as constants.
                    virtualIncident.IncidentName.useConstant = virtualIncident.IncidentDescription.useConstant = true;
                    virtualIncident.IncidentName.constantValue = saveIncident.IncidentName.constantValue;
                    virtualIncident.IncidentDescription.constantValue = saveIncident.IncidentDescription.constantValue;

                    // Drops whatever goal list the incident JSON restored, so the incident ends up
                    // with only the goals rebuilt below, in their saved order.
                    virtualIncident.Goals.Clear();

                    foreach (string rawGoalData in saveIncident.saveGoalRefrenceDataStrings)
                    {
                        DebugMessage.Log(debug, this, $"Add save incident goal to save incident");
                        loadIncidentGoal = CreateInstance<IncidentGoal>();
                        JsonUtility.FromJsonOverwrite(rawGoalData, loadIncidentGoal);
                        virtualIncident.Goals.Add(loadIncidentGoal);
                    }

                    index++;
                }

                // Copies the collected incidents into a new list before handing it over, so the
                // target does not share the scratch set's list.
                targetRuntimeset.SetItems(new List<Incident>(saveIncidentRuntimeSet.GetItems()));
                return true;
            }
            catch (Exception e)
            {
                DebugMessage.LogError(true, this, $"Error in loading incident data. {e}");
                return false;
            }
        }
    }
}
