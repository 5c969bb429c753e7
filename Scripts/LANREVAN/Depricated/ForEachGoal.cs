/*
 * Binds the older four-parameter runtime-set iterator to incident goals and adds no members of its
 * own.
 */
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Depricated
{

    public class ForEachGoal :
        ForEachRuntimeSet<IncidentGoal, IncidentGoalVariable, IncidentGoalReference, IncidentGoalRuntimeSet>
    {
    }
}
