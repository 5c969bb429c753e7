/*
 * Runtime set assets holding goals and incidents, created from the asset menu.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Incidents
{
	/// <summary>
	/// The goal variable's GetSubGoals and the incident variable's GetGoals fill sets of this type.
	/// </summary>
	[CreateAssetMenu(menuName = "ScriptableObjects/Incidents/RuntimeSets/IncidentGoal")]
    public class IncidentGoalRuntimeSet : RuntimeSet<IncidentGoal, IncidentGoalVariable, IncidentGoalRuntimeSet>
	{
	}

	[CreateAssetMenu(menuName = "ScriptableObjects/Incidents/RuntimeSets/Incident")]
    public class IncidentRuntimeSet : RuntimeSet<Incident, IncidentVariable, IncidentRuntimeSet>
	{
	}
}
