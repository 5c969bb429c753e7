using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.ForEach;
using UnityEngine;


namespace LANREVAN.Incidents {
    /// <summary>
    /// Iterates over a runtimeset of incidents
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/ForEaches/ForEachIncident")]
    public class ForEachIncidentSO :
        ForEachRuntimeSetSO<ForEachIncident, Incident, IncidentVariable, IncidentReference, IncidentRuntimeSet, IncidentRuntimeSetReference>
    {
    }
}
