/*
 * A condition asset that is met when the referenced Toggle's isOn equals checkIsOnState. For
 * example, if checkIsOnState is true, the condition holds only while the toggle is ticked.
 */
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.ModularSetup.UI
{
    [CreateAssetMenu(menuName = "ScriptableObjects/UI/Conditions/ToggleState")]
    public class ToggleStateCondition : ConditionVariable<Toggle, ToggleVariable>
    {
        [SerializeField] private BoolReference checkIsOnState;

        private void OnEnable()
        {
            ShowValueVariable(false);
        }

        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Is Met when " + conditionReference + " is on state is " + checkIsOnState.value);
            return conditionReference.isOn == checkIsOnState.value;
        }
    }
}
