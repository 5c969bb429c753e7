using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.ForEach;
using UnityEngine;


namespace LANREVAN.Incidents
{
    /// <summary>
    /// Iterates over a runtimeset of incident goals
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/ForEaches/ForEachGoal")]
    public class ForEachGoalSO :
        ForEachRuntimeSetSO<ForEachGoal, IncidentGoal, IncidentGoalVariable, IncidentGoalReference, IncidentGoalRuntimeSet, IncidentGoalRuntimeSetReference>
    {
    }
}
