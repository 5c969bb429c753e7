/*
 * Iterates an incident runtime set. For each incident it copies the name, description, type,
 * difficulty, goal list and goal counts into shared reference fields that the inspector shows
 * read-only, and only then passes the item on to the base iterator. Anything that reads these
 * references sees the values of the incident most recently visited.
 */
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.Depricated
{
    public class ForEachIncidentRuntimeSet :
        ForEachRuntimeSet<Incident, IncidentVariable, IncidentReference, IncidentRuntimeSet>
    {
        [Header("ForEach IncidentRuntimeSet", order = 0)]
        [Space]

        [HeaderInfo("Depricated, use the current item to get data"), SubHeader("Refrences", order = 2)]

        [SerializeField, ReadOnly]
        private StringReference currentIncidentName;

        [SerializeField, ReadOnly]
        private StringReference currentIncidentDescription;

        [Space]
        [SerializeField, ReadOnly]
        private IncidentTypeReference currentIncidentType;
        [SerializeField, ReadOnly]
        private DifficultyTypeRefrence currentDifficultyType;

        [Space]
        [SerializeField, ReadOnly]
        private IncidentGoalRuntimeSet currentIncidentGoalsRuntimeSet;

        [SerializeField, ReadOnly]
        private IntReference currentIncidentGoalsAmount;
        [SerializeField, ReadOnly]
        private IntReference currentIncidentCompletedGoalsAmount;
        [SerializeField, ReadOnly]
        private IntReference currentIncidentFailedGoalsAmount;
        

        /// <summary>
        /// The copy fields are written before the base call so the current incident's data is in
        /// place for whatever the base step triggers.
        /// </summary>
        public override void OnItem(Incident value)
        {
            DebugMessage.Log(debug, this, "OnItem " + value.name);

            currentIncidentName.value = value.IncidentName.value;
            currentIncidentDescription.value = value.IncidentDescription.value;
            currentIncidentType.value = value.Type.value;
            currentDifficultyType.value = value.Difficulty.value;

            // If building or setting the goal list throws, the error is swallowed. The goal counts
            // below are still copied, so the goal set can keep the previous incident's goals while
            // the counts are new.
            try
            {
                // A new list is built from the incident's goals, so the runtime set receives a
                // separate list object rather than the incident's own collection.
                currentIncidentGoalsRuntimeSet.SetItems(new List<IncidentGoal>(value.Goals));
            }
            catch
            {

            }

            currentIncidentGoalsAmount.value = value.goalsAmount;
            currentIncidentCompletedGoalsAmount.value = value.completedGoalsAmount;
            currentIncidentFailedGoalsAmount.value = value.failedGoalsAmount;

            // This runs last, so per-item work in the base sees every reference above already
            // updated.
            base.OnItem(value);
        }
    }
}
