/*
 * Interaction asset that adds a type check to the standard checks. The other object's type must
 * appear in the target's list of accepted types.
 */
using LANREVAN.ModularSetup;
using UnityEngine;


namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Interactions/ObjectWithTargetObjectInteraction")]
    public class ObjectWithTargetInteraction : StandardInteraction
    {
        [Header("Object With Target Object Interaction")]
        [SerializeField] InteractionObjectReference otherObject;

        public override bool CheckCanInteract()
        {
            // The base checks run first, and the type check runs only if they pass.
            if(!base.CheckCanInteract())return false;
            // Every exception makes this return false and logs an error, even when debug is off.
            // That covers a missing target, a target that is not an
            // ObjectWithTargetObjectInteraction, or a missing other object.
            try
            {
                return (targetObjectInteraction.value as ObjectWithTargetObjectInteraction).TargetInteractionObjectTypes.Contains(otherObject.value.ObjectType.value);
            }
            catch (System.Exception e)
            {
                DebugMessage.LogError(true, this, "Check Can interact failed, return false. " + e.ToString());
                return false;
            }
        }

    }
}
