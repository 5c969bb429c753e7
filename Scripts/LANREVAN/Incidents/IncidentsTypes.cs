/*
 * Empty ScriptableObjectBase subclasses with no members of their own; each asset serves as a
 * distinct value for the difficulty, goal type and incident type fields.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Incidents
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Types/DifficultyType")]
    public class DifficultyType : ScriptableObjectBase
    {
    }

    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Types/IncidentGoalType")]
    public class IncidentGoalType : ScriptableObjectBase
    {
    }

    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Types/IncidentType")]
    public class IncidentType : ScriptableObjectBase
    {
    }
}
