/*
 * A serializable iterator over a runtime set of incident goals. It closes the generic
 * five-parameter base with the goal types and adds nothing.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.ForEach;


namespace LANREVAN.Incidents
{
    [System.Serializable]
    public class ForEachGoal :
        ForEachRuntimeSet<IncidentGoal, IncidentGoalVariable, IncidentGoalReference, IncidentGoalRuntimeSet, IncidentGoalRuntimeSetReference>
    {
    }
}
