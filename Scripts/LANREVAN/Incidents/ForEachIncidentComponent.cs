/*
 * Closes the generic runtime-set component base over the incident iterator and the incident types;
 * all of its behaviour comes from that base.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.ForEach;
using UnityEngine;


namespace LANREVAN.Incidents
{
    public class ForEachIncidentComponent :
        ForEachRuntimeSetComponent<ForEachIncident, Incident, IncidentVariable, IncidentReference, IncidentRuntimeSet, IncidentRuntimeSetReference>
    {
    }
}
