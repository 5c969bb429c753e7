/*
 * Condition asset that passes when the InteractionType in conditionReference equals conditionValue
 * by ==, and logs each check when debug is on.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/InteractionTypeCondition")]
    public class InteractionTypeCondition : ConditionVariable<InteractionType, InteractionTypeVariable>
    {
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "IsMet?");
            return conditionReference == conditionValue;
        }
    }
}
