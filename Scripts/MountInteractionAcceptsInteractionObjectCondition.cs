using UnityEngine;
using LANREVAN.Interaction;

[CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/MountInteractionAcceptsInteractionObjectCondition")]
public class MountInteractionAcceptsInteractionObjectCondition : LANREVAN.ModularSetup.Conditions.ConditionVariable<InteractionObject, InteractionObjectVariable>
{
    /// <summary>
    /// Returns true as soon as one mount interaction on the referenced object accepts
    /// conditionValue. With no interactions it returns false.
    /// </summary>
    public override bool IsMet()
    {
        InteractionObject interactionObject = conditionValue;

        // Check if any ObjectInteractions in the conditionReference is both a MountObjectInteraction and of type MountInteraction
        foreach (var interaction in conditionReference.Interactions)
        {
            if (interaction is MountObjectInteraction mountObjectInteraction && mountObjectInteraction.InteractionType is MountInteraction mountInteraction)
            {
                if (mountInteraction.CanObjectBeMountedOn(interactionObject, mountObjectInteraction))
                {
                    return true;  // The condition is met
                }
            }
        }

        return false;  // No relevant ObjectInteraction found or constraints not met
    }
}
