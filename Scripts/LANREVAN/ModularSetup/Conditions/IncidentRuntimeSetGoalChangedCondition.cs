/*
 * A condition asset that is met when any incident in the referenced runtime set has at least one
 * goal whose IsChanged flag is set. IsChanged clears itself after each goal's delay, so the
 * condition holds only within that window after a goal changes.
 */
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{


    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Conditions/IncidentRuntimeSetGoalChanged")]
    public class IncidentRuntimeSetGoalChangedCondition :
        RuntimeSetCondition<Incident, IncidentVariable, IncidentRuntimeSet>
    {
        /// <summary>
        /// Only the runtime set reference is used by IsMet, so the value variable is turned off and
        /// the reference variable is turned on.
        /// </summary>
        private void OnEnable()
        {
            ShowValueVariable(false);
            ShowRefrenceValueVariable(true);
        }

        public override bool IsMet()
        {
            try
            {
                // An empty set only logs a warning, then falls through the loops and returns
                // false.
                if(conditionReference.Count == 0)
                {
                    DebugMessage.LogWarning(debug, this, "No incidents in runtimeset");
                }
                // Returns true at the first changed goal found, scanning incidents in set order
                // and goals in each incident's order.
                foreach (var incident in conditionReference)
                {
                    foreach (var goal in incident.Goals)
                    {
                        if (goal.IsChanged)
                        {
                            DebugMessage.Log(debug, this, "Changed goal found: "+goal.name);
                            return true;
                        }
                    }
                }
            }
            catch
            {
                DebugMessage.LogError(true, this, "no runtimeset found");
            }
            

            return false;
        }
    }
}
