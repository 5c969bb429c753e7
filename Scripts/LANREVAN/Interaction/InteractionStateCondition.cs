/*
 * Condition asset that passes when the InteractionState in conditionReference equals
 * conditionValue using the == operator.
 */
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/InteractionStateCondition")]
    public class InteractionStateCondition : ConditionVariable<InteractionState, InteractionStateVariable>
    {
        public override bool IsMet()
        {
            return conditionReference == conditionValue;
        }
    }
}
