/*
 * Condition asset that compares the InteractionType in conditionReference with the type held by
 * the target ObjectInteraction, reached through InteractionType.InteractionType.value, testing
 * equality or inequality per checkType.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;

namespace LANREVAN.Interaction
{
    [CreateAssetMenuAttribute(menuName = "ScriptableObjects/Interaction/Conditions/ObjectInteractionOfType")]
    public class ObjectInteractionOfTypeCondition : ConditionVariable<InteractionType, InteractionTypeVariable>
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
            // There is no try block here, so an unassigned target or a null along the chain throws
            // to the caller instead of returning false.
            DebugMessage.Log(debug, this, "Check if " + conditionReference.ToString() + " " + checkType.ToString() + " " + targetObjectInteraction.value.InteractionType.ToString());
            if (checkType == CheckType.Equals)
            {
                return conditionReference == targetObjectInteraction.value.InteractionType.InteractionType.value;
            }
            else
                return conditionReference != targetObjectInteraction.value.InteractionType.InteractionType.value;
        }

        /// <summary>
        /// Equals is 0, which is the value a new serialized field starts with.
        /// </summary>
        private enum CheckType
        {
            Equals = 0,
            Unequals = 1
        }
    }
}
