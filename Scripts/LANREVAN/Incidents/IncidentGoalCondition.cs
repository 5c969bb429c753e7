/*
 * A condition asset that is met when the referenced incident goal compares equal, by ==, to the
 * condition value. Both sides are logged on each check under the debug flag.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;


namespace LANREVAN.Incidents
{

    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Conditions/IncidentGoal")]
    public class IncidentGoalCondition :
        ConditionVariable<IncidentGoal, IncidentGoalVariable>
    {
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Check condition is met. refrence: "+conditionReference+ " = value: "+ conditionValue);

            return conditionReference == conditionValue;
        }
    }
}
