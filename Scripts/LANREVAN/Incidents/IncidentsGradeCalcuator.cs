/*
 * Computes a grade as maxGrade scaled by the share of completed goals across every incident in the
 * set. The result goes either to a target variable passed in or to the grade reference.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Incidents
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Misc/GradeCalculator")]
    public class IncidentsGradeCalcuator : ScriptableObjectBase
    {
        [Header("IncidentsGradeCalculator")]

        [SubHeader("Refreces GET")]
        [SerializeField]
        IncidentRuntimeSet incidents;
        [SerializeField]
        FloatReference maxGrade;

        [SubHeader("Refreces SET")]
        [SerializeField]
        FloatReference grade;

        /// <summary>
        /// Counts from the last Calculate call, kept only for the log messages.
        /// </summary>
        int goalsAmount;
        int goalsCompleteAmount;

        public void CalculateGrade(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Calculate grade and store in " + target);
            target.value = Calculate();
            DebugMessage.Log(debug, this, "completed goals " + goalsCompleteAmount + "/" + goalsAmount + " = grade " + target.value);
        }

        public void CalculateGrade()
        {
            DebugMessage.Log(debug, this, "Calculate Grade");
            grade.value = Calculate();
            DebugMessage.Log(debug, this, "completed goals " + goalsCompleteAmount + "/" + goalsAmount + " = grade " + grade.value);
        }

        float Calculate()
        {
            goalsAmount = 0;
            goalsCompleteAmount = 0;
            foreach (Incident incident in incidents.GetItems())
            {
                foreach (IncidentGoal goal in incident.Goals)
                {
                    goalsAmount++;
                    if (goal.IsCompleted) goalsCompleteAmount++;
                }
            }

            // Example: maxGrade 10, with 8 goals of which 6 are completed, gives 10 / 8 * 6 = 7.5.
            // With no goals the float division is by zero, and multiplying by 0 then yields NaN as
            // the grade.
            return maxGrade.value / goalsAmount * goalsCompleteAmount;
        }
    }
}
