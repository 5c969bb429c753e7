/*
 * Condition asset that passes when the referenced ObjectInteraction's CurrentState equals the
 * neutral state defined by its InteractionType.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/ObjectInteractionInNeutralStateCondition")]
    public class ObjectInteractionInNeutralStateCondition : ConditionVariable<ObjectInteraction, ObjectInteractionVariable>
    {
        private void OnEnable()
        {
            ShowValueVariable(false);
        }

        public override bool IsMet()
        {
            try
            {
                // The log message evaluates the same member chain before the return, so a null
                // anywhere along it throws here and is caught.
                DebugMessage.Log(debug, this, "interaction neutral state = " + conditionReference.InteractionType.NeutralState.value.ToString() + ". refrence value is " + conditionReference.CurrentState.ToString() + ". Dus de state ismet wordt dan " + (conditionReference.InteractionType.NeutralState.value == conditionReference.CurrentState).ToString());
                return conditionReference.InteractionType.NeutralState.value == conditionReference.CurrentState;
            }
            catch
            {
                DebugMessage.LogError(debug, this, "refrence value is null");
                return false;
            }     
        }
    }
}
