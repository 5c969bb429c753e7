/*
 * Checks a runtime set of incident goals and is met only when every goal in it matches at least
 * one of the listed check states. IsMet copies the set into a working list, then for each check
 * state in turn removes the goals that match that state, so whatever is left matched no state. An
 * empty set is met, with a warning. A non-empty set with no check states is never met, because
 * nothing gets removed.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.Incidents.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/" + nameof(Incidents) + "/" + nameof(Conditions) + "/GoalRuntimeSetState")]
    public class IncidentGoalRuntimeSetStateCondition : RuntimeSetCondition<IncidentGoal, IncidentGoalVariable, IncidentGoalRuntimeSet>
    {
        private void OnEnable()
        {
            // IsMet never reads the value variable, so it is hidden.
            base.ShowValueVariable(false);
        }
        [Header("Incident Goal Runtime Set State Condition")]
        [HeaderInfo("Is met when all incident goals are of either checkstate")]
        [SerializeField] List<IncidentGoalStateValue> checkStates = new List<IncidentGoalStateValue>();

        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Is Met?");
            if (conditionReference.Count == 0)
            {
                DebugMessage.LogWarning(debug, this, "No Incident goals to check, this wil result in ismet");
            }
            // Works on a copy, so removing goals leaves the shared runtime set itself unchanged.
            List<IncidentGoal> checkGoals = new List<IncidentGoal>(conditionReference);
            //check all check states, go from  back to start to make sure no iteration is skipped when removing items
            //also loop all check states, so when an item is once removed, skip to the next iteration of goals to use that complete state on
            foreach (var state in checkStates)
            {
                for (int i = checkGoals.Count - 1; i > -1; i--)
                {
                    IncidentGoal item = checkGoals[i];
                    //remove it when the check does not apply
                    switch (state)
                    {
                        case IncidentGoalStateValue.IsChanged:
                            // Inside the switch, continue moves on to the next goal, so a goal
                            // that fails the test stays in the list; only matching goals reach
                            // RemoveAt.
                            if (!item.IsChanged) continue;
                            break;
                        case IncidentGoalStateValue.IsComplete:
                            if (!item.IsCompleted) continue;
                            break;
                        case IncidentGoalStateValue.IsFailed:
                            if (!item.IsFailed) continue;
                            break;
                        case IncidentGoalStateValue.IsStopped:
                            if (!item.StopCheck) continue;
                            break;
                        case IncidentGoalStateValue.IsNotComplete:
                            // IsNotComplete removes a goal only when it is neither stopped,
                            // completed nor failed.
                            if (item.StopCheck || item.IsCompleted || item.IsFailed) continue;
                            break;
                        default: continue;
                    }
                    DebugMessage.Log(debug, this, item + " is " + state);
                    checkGoals.RemoveAt(i);
                }

            }
            // Example: goal A is completed and goal B is failed. With checkStates [IsComplete], B
            // is left and the result is false. With [IsComplete, IsFailed], both are removed and
            // it is true.
            bool ismet = checkGoals.Count == 0;
            if (ismet == false)
            {
                DebugMessage.Log(debug, this, "Not all goals are of the check states, not met");
            }
            else
            {
                DebugMessage.Log(debug, this, "All goals are of the check states, is met");
            }
            return ismet;
        }
    }
}
