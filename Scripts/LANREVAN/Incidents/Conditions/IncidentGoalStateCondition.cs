/*
 * Is met when a single referenced incident goal is in the chosen state: each case logs the flag it
 * reads and returns it directly, with IsNotComplete derived from three flags. Any exception while
 * reading the reference is caught and logged as an error, and it pauses the editor through
 * Debug.Break, after which the condition reports false.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.Incidents.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/" + nameof(Incidents) + "/" + nameof(Conditions) + "/GoalState")]
    public class IncidentGoalStateCondition : ConditionVariable<IncidentGoal, IncidentGoalVariable>
    {
        [Header("Incident Goal State Condition")]
        [SerializeField] IncidentGoalStateValue checkState;
        private void OnEnable()
        {
            // The state is read from the goal itself, so the value variable is hidden in the
            // inspector.
            showValueVariableInInspector = false;
        }
        public override bool IsMet()
        {
            try
            {
                switch (checkState)
                {
                    case IncidentGoalStateValue.IsComplete:
                        DebugMessage.Log(debug, this, conditionReference + " is completed, condition is met = " + conditionReference.IsCompleted.ToString().ToUpper());
                        return conditionReference.IsCompleted;
                    case IncidentGoalStateValue.IsFailed:
                        DebugMessage.Log(debug, this, conditionReference + " is failed, condition is met = " + conditionReference.IsFailed.ToString().ToUpper());
                        return conditionReference.IsFailed;
                    case IncidentGoalStateValue.IsChanged:
                        DebugMessage.Log(debug, this, conditionReference + " is changed, condition is met = " + conditionReference.IsChanged.ToString().ToUpper());
                        return conditionReference.IsChanged;
                    case IncidentGoalStateValue.IsStopped:
                        DebugMessage.Log(debug, this, conditionReference + " is stopped, condition is met = " + conditionReference.StopCheck.ToString().ToUpper());
                        return conditionReference.StopCheck;
                    case IncidentGoalStateValue.IsNotComplete:
                        // True only while the goal is neither stopped, completed nor failed; a
                        // goal that has changed but is still open counts.
                        bool value = !conditionReference.StopCheck && !conditionReference.IsCompleted && !conditionReference.IsFailed;
                        DebugMessage.Log(debug, this, conditionReference + " is not complete, condition is met = " + value);
                        return value;
                }
            }
            catch {
                DebugMessage.LogError(true, this, "Wrong refrence type, should be incidentgoal");
                // Debug.Break pauses play in the editor; the error is logged whatever the debug
                // flag is, since true is passed.
                Debug.Break();
            }
            // Reached after a caught exception or when checkState holds a value that no case
            // handles.
            return false;
        }
    }
}
