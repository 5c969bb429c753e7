/*
 * Condition asset that compares the InteractionState in conditionReference with the CurrentState
 * of the ObjectInteraction in targetObjectInteraction, testing either equality or inequality
 * depending on checkType.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/ObjectInteractionOfState")]
    public class ObjectInteractionOfStateCondition : ConditionVariable<InteractionState, InteractionStateVariable>
    {
        [Header("Object Interaction Of State Condition")]
        [SerializeField]
        private CheckType checkType;
        [SerializeField]
        private ObjectInteractionReference targetObjectInteraction;

        private void OnEnable()
        {
            showValueVariableInInspector = false;
        }

        public override bool IsMet()
        {
            try
            {
                DebugMessage.Log(debug, this, "Check if " + conditionReference.ToString() + " " + checkType.ToString() + " " + targetObjectInteraction.value.CurrentState.ToString());
                // With the reference in state A and the target in state B, Equals returns false
                // and Unequals returns true.
                return checkType == CheckType.Equals ? conditionReference == targetObjectInteraction.value.CurrentState : conditionReference != targetObjectInteraction.value.CurrentState;
            }
            catch
            {
                // An unassigned target or a null along the chain throws inside the try, and the
                // check then fails.
                DebugMessage.LogWarning(debug, this, "Can't check condition, returning false");
                return false;
            }
        }

        private enum CheckType
        {
            Equals = 0,
            Unequals = 1
        }
    }
}
