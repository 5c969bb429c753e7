using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.Events;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Interaction component for objects able to mount other objects, called mounts, requires a mount object interaction, a mount transform and a mount type
    ///
    /// NOTE the transforms you use have to point to the objects transform you designate as the socket, as this will be used to align this object to the one to mount
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Interactions/Mount")]
    public class MountInteraction : StandardInteraction
    {
        #region Header

        [Header("Mount Interaction", order = 1)]
        [HeaderInfo("Used to interact with mount objects and mountable objects", order = 2)]
        
        #endregion
        #region References

        [Space(order = 3)]
        [SubHeader("Refrences GET", order = 4)]
        [Tooltip("The target object to mount")]
        [SerializeField] protected InteractionObjectReference objectToMount;
        /// <summary>
        /// Must hold a MountObjectInteraction whose interaction type equals interactionType for it
        /// to be taken as targetMount.
        /// </summary>
        [SerializeField] protected ObjectInteractionReference objectInteractionTarget;          //To set the object to mount

        [Space(order = 1)]
        [SubHeader("Refrences SET", order = 2)]
        [Tooltip("The targeted mount")]
        [SerializeField, ReadOnly] protected MountObjectInteraction targetMount;
        [Tooltip("The mountable object interaction for the object to mount")]
        [SerializeField, ReadOnly] protected MountableObjectInteraction objectToMountInteraction;
        
        #endregion

        /// <summary>
        /// Checks run in this order: target interactable, in range, this interaction enabled, mount
        /// resolved and free, mountable part found, types agreeing. On success, targetMount and
        /// objectToMountInteraction are set as a side effect, and OnOtherState relies on both.
        /// </summary>
        public override bool CheckCanInteract()
        {
            
            bool inInteractDistance = InInteractDistance();
            if (!targetObjectInteraction.value.IsInteractable)
            {
                DebugMessage.Log(debug, this, "Target object is not interactable returning false");         //Check
                return false;
            }
            if (!inInteractDistance)
            {
                DebugMessage.Log(debug, this, "Target object is not in range returning false");         //Check
                return false;
            }
            if (!isInteractble.value || !interactionTarget.value.IsInteractable)
            {
                DebugMessage.Log(debug, this, "This interaction or the interactionTarget is not interactble");    //Check
                return false;
            }
            // Cleared first so that a mount resolved on an earlier call never survives a target
            // of another interaction type.
            targetMount = null;
            try                                                                         //Set localvariable
            {
                // `as` gives null rather than throwing when the target is not a
                // MountObjectInteraction. The null check below rejects that case.
                if (interactionType.value == objectInteractionTarget.value.InteractionType.InteractionType.value) //If Target Object 
                {
                    targetMount = objectInteractionTarget.value as MountObjectInteraction;
                }
                else
                {
                    DebugMessage.Log(debug, this, "Object is of mount interaction type but not of the same interactionType");
                }
            }
            catch
            {
                DebugMessage.LogError(true, this, "Wrong objectinteractiontarget value, value is not of the mountobjectinteractiontype");
                return false;
            }

            if (targetMount == null)                                                    //Check
            {
                DebugMessage.Log(debug, this, "interaction target is not of mount type");
                return false;
            }
            // A mount holds one object at a time.
            if (targetMount.IsObjectMounted.value)                                      //Check
            {
                DebugMessage.Log(debug, this, "An object is allready mounted");
                return false;
            }

            if (objectToMount.value == null)                                            //Check
            {
                DebugMessage.Log(debug, this, "No object found to mount");
                return false;
            }

            // Cleared first so that a part resolved on an earlier call never survives a failed
            // search.
            objectToMountInteraction = null;                        //Objects can have more than 1 mountable object interaction, only the one with currently selected type should count
            // The first part with a matching interaction type wins. Any later parts sharing that
            // type are ignored.
            foreach (ObjectInteraction objectInteraction in objectToMount.value.Interactions)    //Set objectToMountInteraction
            {
                if (objectInteraction as MountableObjectInteraction != null)
                {
                    if ((objectInteraction as MountableObjectInteraction).InteractionType.InteractionType.value == interactionType.value)   //Is the one with this interactiontype
                    {
                        objectToMountInteraction = objectInteraction as MountableObjectInteraction;
                        break;
                    }
                }
            }
            if (objectToMountInteraction == null)                                       //Check
            {
                DebugMessage.Log(debug, this, "No mountable object interaction found in the object to mount");
                return false;
            }
            
            // The mount has one type and the mountable part lists the types it accepts. For
            // example, mount type A with list {A, B} gives true, and with list {B} gives false.
            if (objectToMountInteraction.MountTypes.Contains(targetMount.Type))         //Check
            {
                return true;
            }
            DebugMessage.LogWarning(debug, this, "Cant interact, Mount types dont match");
            return false;
        }

        /// <summary>
        /// Check if the object can mount the mount with normal checks
        /// </summary>
        /// <param name="interactionObject">Object with the mountable interaction</param>
        /// <param name="mount">The mount you want to mount the object on</param>
        /// <returns></returns>
        public bool CanObjectBeMountedOn(InteractionObject interactionObject, MountObjectInteraction mount)
        {
            if (!interactionObject)                                                     //Check
            {
                return false;
            }

            if (!mount)                                                                 //Check
            {
                return false;
            }

            if (mount.IsObjectMounted.value)                                            //Check
            {
                return false;
            }
            
            MountableObjectInteraction mountableObjectInteraction = null;                        //Find mountableObjectInteraction
            foreach (ObjectInteraction objectInteraction in interactionObject.Interactions)
            {
                if (objectInteraction as MountableObjectInteraction != null)
                {
                    if ((objectInteraction as MountableObjectInteraction).InteractionType.InteractionType.value == interactionType.value)
                    {
                        mountableObjectInteraction = objectInteraction as MountableObjectInteraction;
                        break;
                    }
                }
            }

            if (mountableObjectInteraction)
            {
                return mountableObjectInteraction.MountTypes.Contains(mount.Type);
            }
            
            return false;                                                               //Finally check
        }

        protected override void OnNeutralState()
        {
            base.OnNeutralState();
        }

        /// <summary>
        /// Used to set the object to mount on the target object after the interaction
        /// </summary>
        protected override void OnOtherState()
        {
            // Uses targetMount and objectToMountInteraction from the last CheckCanInteract call
            // that returned true.
            base.OnOtherState();
            
            // Assigning transform.parent keeps world pose, so the order matters. While the object
            // hangs under its own detached socket, moving the socket onto the mount's socket
            // carries the object with it. The object is then moved under the mount socket without
            // shifting, and the socket goes back under the object.
            objectToMountInteraction.MountSocket.value.parent = null;                                //Resetting parent mountsocket so objecttomount has correct position in relation to mountsocket within its prefab
            objectToMount.value.transform.parent = objectToMountInteraction.MountSocket.value;                        //Unaligned object is set as child of the unaligned mount socket on this object
            objectToMountInteraction.MountSocket.value.position = targetMount.MountSocket.value.position;        //Aligns the position of the mountSockets of this object with the mount object
            objectToMountInteraction.MountSocket.value.rotation = targetMount.MountSocket.value.rotation;        //Aligns the rotation of the mountSockets of this object with the mount object
            objectToMount.value.transform.parent = targetMount.MountSocket.value;                                //Aligns the mountsocketedobject as a child of the mount object
            objectToMountInteraction.MountSocket.value.parent = objectToMount.value.transform;                        //Sets the parent of the mountsocket as the child of the mountsocketedobject

            // Both sides are linked and put in otherState. Only the mountable part raises its
            // other-state event here; the mount's state is set without raising one.
            objectToMountInteraction.MountedOnObject = targetMount; //Raise state change events, update variables
            objectToMountInteraction.IsMounted.value = true;
            objectToMountInteraction.CurrentState = otherState.value;
            objectToMountInteraction.RaiseOnOtherState();

            targetMount.IsObjectMounted.value = true;
            targetMount.MountedObject = objectToMountInteraction;
            targetMount.CurrentState = otherState.value;
        }
    }
}
