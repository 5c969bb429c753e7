/*
 * Condition asset that passes when the referenced InteractionObject's IsInteractable flag is true;
 * the value variable is hidden because only conditionReference is read.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/InteractionObjectIsInteractable")]
    public class InteractionObjectIsInteractableCondition : ConditionVariable<InteractionObject, InteractionObjectVariable>
    {
        private void OnEnable()
        {
            showValueVariableInInspector = false;
        }

        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Is target interactable?");
            return conditionReference.IsInteractable;
        }
    }
}
