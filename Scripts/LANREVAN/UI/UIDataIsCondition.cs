/*
 * Condition asset that is met when the referenced ObjectInteractionUIData equals the condition
 * value, compared with the == operator.
 */
using LANREVAN.ModularSetup.Conditions;
using LANREVAN.ModularSetup;
using UnityEngine;
using LANREVAN.Interaction.UI;
using LANREVAN.Network;

namespace LANREVAN.UI
{
    [System.Serializable, CreateAssetMenu(menuName = "ScriptableObjects/UIData/Conditions/UIDataIsCondition")]
    public class UIDataIsCondition : ConditionVariable<ObjectInteractionUIData, ObjectInteractionUIDataVariable>
    {
        public override bool IsMet()
        {
            // Logs both values and the comparison result before returning that same result.
            DebugMessage.Log(debug, this, "Is met when " + conditionReference + " = " + conditionValue + " = " + (conditionReference == conditionValue));

            return conditionReference == conditionValue;
        }
    }
}
