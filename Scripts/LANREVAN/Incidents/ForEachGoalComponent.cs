/*
 * Closes the generic runtime-set component base over the goal iterator and the goal types; all of
 * its behaviour comes from that base.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.ForEach;
using UnityEngine;


namespace LANREVAN.Incidents
{
    public class ForEachGoalComponent :
        ForEachRuntimeSetComponent<ForEachGoal, IncidentGoal, IncidentGoalVariable, IncidentGoalReference, IncidentGoalRuntimeSet, IncidentGoalRuntimeSetReference>
    {
    }
}
