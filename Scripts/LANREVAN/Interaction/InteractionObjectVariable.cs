/*
 * Holds a reference to an InteractionObject component and copies data out of it into other
 * variable assets: its object type goes into an InteractionObjectTypeVariable, and its interaction
 * list goes into a runtime set. Each copy is wrapped in a try/catch, so a null value, type or
 * target is logged as an error instead of throwing into the caller.
 */
using LANREVAN.ModularSetup;
using System;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Variables/InteractionObject")]
    public class InteractionObjectVariable : ComponentVariable<InteractionObject, InteractionObjectVariable>
    {
        public void GetObjectType(InteractionObjectTypeVariable target)
        {
            try
            {
                DebugMessage.Log(debug, this, "Store object type in " + target);
                // Reads through two levels, the component's ObjectType variable and then that
                // variable's value, so a null at either level lands in the catch.
                target.value = value.ObjectType.value;
            }
            catch(Exception e)
            {
                DebugMessage.LogError(debug, this, "Can't get object type. " + e);
            }
        }

        public void GetObjectInteractions(ObjectInteractionRuntimeSet target)
        {
            try
            {
                DebugMessage.Log(debug, this, "Get Object Interactions in " + target);
                // The runtime set is filled from the component's Interactions list.
                target.SetItems(value.Interactions);
            }
            catch(Exception e)
            {
                DebugMessage.LogError(debug, this, "Can't get Object Interactions in " + target + ". " + e);
            }
        }
    }
}
