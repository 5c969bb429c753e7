/*
 * Trigger check specialised for InteractionObject components, which writes the detected object
 * into an InteractionObjectVariable.
 */
using LANREVAN.ModularSetup;
using LANREVAN.Utilities.Trigger;
using UnityEngine;

namespace LANREVAN.Interaction
{
    public class IsInteractionObjectInTrigger : IsTypeInTriggers<InteractionObject>
    {
        /// <summary>
        /// targetVariable must be an InteractionObjectVariable, because the as-cast yields null for
        /// any other type.
        /// </summary>
        public override void SetVariableTarget(ScriptableObject targetVariable, InteractionObject target)
        {
            DebugMessage.Log(debug, this, "Set Variable Target");
            (targetVariable as InteractionObjectVariable).value = target;
        }
    }
}
