/*
 * A serializable iterator over a runtime set of incidents. It closes the generic base with the
 * incident types and adds nothing.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.ForEach;

namespace LANREVAN.Incidents
{
    [System.Serializable]
    public class ForEachIncident :
        ForEachRuntimeSet<Incident, IncidentVariable, IncidentReference, IncidentRuntimeSet, IncidentRuntimeSetReference>
    {
    }
}
