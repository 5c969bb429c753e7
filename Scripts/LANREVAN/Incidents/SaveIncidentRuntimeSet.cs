/*
 * Save-only subclasses that add JSON string lists to a runtime set and to an incident. They hold
 * per-incident JSON in two lists paired by index, and per-goal JSON.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.Incidents
{
    [System.Serializable]
    internal class SaveIncidentRuntimeSet : IncidentRuntimeSet
    {
        [SerializeField] internal List<string> saveIncidentRefrenceDataStrings = new List<string>();
        [SerializeField] internal List<string> incidentRefrenceDataStrings = new List<string>();
    }

    [System.Serializable]
    internal class SaveIncident : Incident 
    {
        [SerializeField] internal List<string> saveGoalRefrenceDataStrings = new List<string>();
    }
}
