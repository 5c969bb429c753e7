/*
 * Variable assets for difficulties, incident systems, incident types and incidents. The incident
 * variable's methods copy facts about the incident it holds into target variables or sets.
 */
using LANREVAN.ModularSetup;
using System;
using UnityEngine;

namespace LANREVAN.Incidents
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Variables/DifficultyType")]
    public class DifficultyTypeVariable : Variable<DifficultyType, DifficultyTypeVariable>
    {
    }

    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Variables/IncidentSystem")]
    public class IncidentSystemVariable : Variable<IncidentSystem, IncidentSystemVariable>
    {
    }

    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Variables/IncidentType")]
    public class IncidentTypeVariable : Variable<IncidentType, IncidentTypeVariable>
    {
    }

    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Variables/Incident")]
    public class IncidentVariable : Variable<Incident, IncidentVariable>
    {
        /// <summary>
        /// This overloads object.GetType with a parameter and does not replace it. Any exception,
        /// such as a null value, is caught and logged, and the target is left unchanged.
        /// </summary>
        public void GetType(IncidentTypeVariable target)
        {
            try
            {
                DebugMessage.Log(debug, this, "Get Type in " + target);
                target.value = value.Type.value;
            }
            catch (System.Exception ex)
            {
                DebugMessage.Log(debug, this, "Can't Get Type in " + target + ". " + ex);
            }
        }

        /// <summary>
        /// There is no try block here, so a null value throws.
        /// </summary>
        public void GetGoalsAmount(IntVariable target)
        {
            DebugMessage.Log(debug, this, "Get goals amount for " + value + " in " + target);
            target.value = value.goalsAmount;
        }

        public void GetGoalsCompleteAmount(IntVariable target)
        {
            DebugMessage.Log(debug, this, "Get goals complete amount for " + value + " in " + target);
            target.value = value.completedGoalsAmount;
        }

        public void GetGoals(IncidentGoalRuntimeSet target)
        {
            DebugMessage.Log(debug, this, "Get goals in " + target);
            // Passes the incident's own goal list object, whereas GetSubGoals on the goal variable
            // builds a new list.
            target.SetItems(value.Goals);
        }
    }
}
