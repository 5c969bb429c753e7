/*
 * Is met when the referenced incident is complete or changed, depending on the chosen checkState,
 * and the flag is returned straight from the incident. An exception while reading it is logged,
 * pauses the editor, and yields false.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;

namespace LANREVAN.Incidents.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/" + nameof(Incidents) + "/" + nameof(Conditions) + "/IncidentState")]
    public class IncidentStateCondition : ConditionVariable<Incident, IncidentVariable>
    {
        /// <summary>
        /// Only these two incident flags can be tested, unlike the five goal states.
        /// </summary>
        public enum IncidentValue { IsComplete, IsChanged };
        [Header("Incident State Condition")]
        [SerializeField] IncidentValue checkState;
        private void OnEnable()
        {
            base.ShowValueVariable(false);
        }
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Check if " + conditionReference + " " + checkState.ToString());
            try
            {
                switch (checkState)
                {
                    case IncidentValue.IsComplete:
                        return conditionReference.IsComplete;
                    case IncidentValue.IsChanged:
                        return conditionReference.IsChanged;
                }
            }
            catch {
                DebugMessage.LogError(true, this, "Wrong refrence type, should be incidentgoal");
                Debug.Break();
            }
            // Reached after a caught exception or an enum value that no case handles.
            return false;
        }
    }
}
