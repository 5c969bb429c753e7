/*
 * A condition asset that is met when the referenced incident compares equal, by ==, to the
 * condition value. Each check is logged through DebugMessage under the asset's debug flag.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;


namespace LANREVAN.Incidents
{


    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Conditions/Incident")]
    public class IncidentCondition :
        ConditionVariable<Incident, IncidentVariable>
    {
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Check condition is met");

            return conditionReference == conditionValue;
        }
    }
}
