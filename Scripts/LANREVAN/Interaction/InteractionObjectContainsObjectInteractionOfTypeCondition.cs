/*
 * Condition asset that passes when the InteractionObject in conditionReference owns at least one
 * ObjectInteraction whose InteractionType equals the configured interactionType.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/InteractionObjectContainsObjectInteractionOfType")]
    public class InteractionObjectContainsObjectInteractionOfTypeCondition : ConditionVariable<InteractionObject, InteractionObjectVariable>
    {
        [Header("Interaction Object Contains Object Interaction Of Type")]
        [SerializeField]
        private InteractionReference interactionType;

        private void OnEnable()
        {
            // This condition reads only conditionReference and interactionType, never a value
            // variable.
            ShowValueVariable(false);
        }

        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Check if target interaction object contains objectinteraction with interaction Type " + interactionType);
            // Returns on the first match, and an empty Interactions list gives false.
            foreach (ObjectInteraction interaction in conditionReference.Interactions)
            {
                if (interaction.InteractionType == interactionType.value)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
