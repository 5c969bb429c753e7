/*
 * Condition asset that passes when the InteractionObjectType in conditionReference equals
 * conditionValue under the == operator.
 */
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/InteractionObjectTypeCondition")]
    public class InteractionObjectTypeCondition : ConditionVariable<InteractionObjectType, InteractionObjectTypeVariable>
    {
        public override bool IsMet()
        {
            return conditionReference == conditionValue;
        }
    }
}
