/*
 * Condition asset that passes when the ObjectInteraction in conditionReference is the same as
 * conditionValue by ==, with optional debug logging.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/ObjectInteractionIs")]
    public class ObjectInteractionIsCondition : ConditionVariable<ObjectInteraction, ObjectInteractionVariable>
    {
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Is met?");
            return conditionReference == conditionValue;
        }
    }
}
