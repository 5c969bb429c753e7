/*
 * Specializes the trigger watcher for InteractionObject, casting the given ScriptableObject to an
 * InteractionObjectVariable and storing the object in it.
 */
using LANREVAN.ModularSetup;
using LANREVAN.Interaction;
using UnityEngine;

public class IsInteractionObjectInTrigger : IsTypeInTrigger<InteractionObject>
{
    public override void SetVariableTarget(ScriptableObject targetVariable, InteractionObject target)
    {
        DebugMessage.Log(debug, this, "Set Variable Target");
        (targetVariable as InteractionObjectVariable).value = target;
    }
}
