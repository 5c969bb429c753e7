/*
 * Shared slot holding a MountObjectInteraction that other objects can read and change. It can
 * write a mounted object straight into the held mount, or take its value from a general object
 * interaction variable. Both conversions use 'as', so a value of the wrong kind becomes null
 * rather than throwing.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// MountObjectInteraction shared reference
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Variables/MountObjectInteraction")]
    public class MountObjectInteractionVariable : ObjectInteractionVariableBase<MountObjectInteraction, MountObjectInteractionVariable>
    {
        public void SetMountedObject(ObjectInteractionVariable target)
        {
            try
            {
                // A target value that is not a MountableObjectInteraction becomes null and clears
                // the mount's MountedObject; the catch only fires for a null target or no held
                // mount.
                SetMountedObject(target.value as MountableObjectInteraction);
            }
            catch
            {
                DebugMessage.LogError
                    (true, this, "Cant set mounted object from " + target + ", the target or this variable holds no value");
            }
        }
        
        public void SetMountedObject(MountableObjectInteraction target)
        {
            DebugMessage.Log(debug, this, "Set Mounted Object in "+value+" to "+target);
            // Only the reference is set: no type check, mounted flag or events, unlike
            // SetMountedObject on the mount itself.
            value.MountedObject = target;
        }
        public void SetValueAsObjectInteraction(ObjectInteractionVariable target)
        {
            DebugMessage.Log(debug, this, "Set Value As Object Interaction");
            try
            {
                // Only a null target reaches the catch; any other kind of object interaction just
                // yields null.
                value = target.value as MountObjectInteraction;
            }
            catch
            {
                DebugMessage.LogError(true, this, "Cant convert value");
            }
        }
    }
}
