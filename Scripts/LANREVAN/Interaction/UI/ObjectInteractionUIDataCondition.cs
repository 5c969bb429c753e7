/*
 * Condition asset over ObjectInteractionUIData values; IsMet compares conditionReference and
 * conditionValue with ==.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.Interaction.UI
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/UI/Conditions/ObjectInteractionUIData")]
    public class ObjectInteractionUIDataCondition : ConditionVariable<ObjectInteractionUIData, ObjectInteractionUIDataVariable>
    {
        public override bool IsMet()
        {
            // The log evaluates the same comparison, so the logged boolean equals the returned
            // result.
            DebugMessage.Log(debug, this, "Is met when " + conditionReference + " = " + conditionValue + " = " + (conditionReference == conditionValue));
            return conditionReference == conditionValue;
        }
    }
}
