using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Interaction component for objects able to mount mountable objects, requires a transform and a mount type
    ///
    /// NOTE the transforms you use have to point to the objects transform you designate as the socket, as this will be used to align this object to the one to mount
    /// </summary>
    public class MountObjectInteraction : RayCastObjectInteraction
    {
        #region Header

        [Header("Mount Object Interaction", order = 1)]
        [HeaderInfo("Used to mark object as a Mount to attatch other objects to it, that share a type with it", order = 2)]
        #endregion
        #region References
        
        [Space(order = 3)]
        [SubHeader("Refrences GET", order = 4)]
        [Tooltip("The type for this mount")]
        [SerializeField] protected MountType type;
        [Tooltip("The transform for mounting the object onto the mountsocket")]
        [SerializeField] protected TransformReference mountSocket;
        [Tooltip("The currently used mount interaction")]
        [SerializeField] protected InteractionReference targetMountInteraction;

        [Space(order = 1)]
        [SubHeader("Refrences SET", order = 2)]
        [Tooltip("Is there currently an object mounted")]
        [SerializeField] protected BoolReference isObjectMounted;
        [Tooltip("The currently mounted object")]
        [SerializeField] protected MountableObjectInteraction mountedObject;
        
        #endregion

        /// <summary>
        /// A mount has a single type, matched against the mountable part's list.
        /// </summary>
        public MountType Type                       //Type
        {
            get
            {
                DebugMessage.Log(debug, this, "Get type");
                return type;
            }
        }

        /// <summary>
        /// MountInteraction aligns the mountable part's socket to this socket's world position and
        /// rotation.
        /// </summary>
        public TransformReference MountSocket       //MountSocket
        {
            get
            {
                DebugMessage.Log(debug, this, "Get mountSocket");
                return mountSocket;
            }
        }

        public BoolReference IsObjectMounted        //IsObjectMounted
        {
            get
            {
                DebugMessage.Log(debug, this, "Get isObjectMounted");
                return isObjectMounted;
            }
        }

        public MountableObjectInteraction MountedObject         //mountedObject
        {
            get
            {
                DebugMessage.Log(debug, this, "Get mountedObject");
                return mountedObject;
            }
            set
            {
                DebugMessage.Log(debug, this, "Set mountedObject to " + value);
                mountedObject = value;
            }
        }

        /// <summary>
        /// Mounts by script without any transform alignment. It aborts with a warning when occupied
        /// and with an error when the target does not accept this type. The target must not be
        /// null.
        /// </summary>
        public void SetMountedObject(MountableObjectInteraction target)
        {
            DebugMessage.Log(debug, this, "Set Mounted Object to "+target);
            if (isObjectMounted.value)                      //Check if object is allready mounted
            {
                DebugMessage.LogWarning(debug, this, "An object is allready mounted, ABORT");
                return;
            }
            if (!target.MountTypes.Contains(type))          //Check if target mount types contain this mount type
            {
                DebugMessage.LogError(true, this, "Mounting an object of the wrong type, ABORT");
                return;
            }
            
            // This mount is marked and raises its other-state event before the target leaves its
            // previous mount, so that mount's unmount events come afterwards.
            isObjectMounted.value = true;                   //Set variables about mounting, and raise the onOtherState events
            mountedObject = target;
            RaiseOnOtherState();
            
            // CheckUnMount calls UnMountObject on the target's previous mount, freeing it.
            if (target.IsMounted.value)                     //If the object target is allready mounted, unmount it first
            {
                target.CheckUnMount();
            }
            target.MountedOnObject = this;                  //Update variables on the target, set the state and raise events
            target.IsMounted.value = true;
            target.RaiseOnOtherState();
        }

        /// <summary>
        /// Unmount the object currently mounted onto this object, this methode is called in the mount interaction class when unmounting this object 
        /// </summary>
        public void UnMountObject()
        {
            // Still runs when nothing is mounted; it only logs a warning.
            DebugMessage.Log(debug, this, "Unmount obejct");
            if (!isObjectMounted.value)
            {
                DebugMessage.LogWarning(debug, this, "Trying to unmount already unmounted mount");
            }
            // The neutral-state event is raised while isObjectMounted and mountedObject still hold
            // their mounted values.
            RaiseOnNeutralState();          //Sets the change for the object mounted and raise events
            isObjectMounted.value = false;
            mountedObject = null;
            // targetMountInteraction must hold a MountInteraction. Otherwise `as` yields null, the
            // access throws, the catch logs an error, and currentState keeps its previous value.
            try
            {
                currentState = (targetMountInteraction.value as MountInteraction).NeutralState.value;   //Set state via interaction
            }
            catch
            {
                DebugMessage.LogError(true, this, "Cant set the state, targetMountInteraction is not of the MountInteraction type");
            }
        }
        
        /// <summary>
        /// Used to get the object mounted on this object as a objectinteractiontype
        /// </summary>
        /// <param name="variable">The objectinteraction variable to set the mountedobject to</param>
        public void GetMountedObjectInteraction(ObjectInteractionVariable variable)
        {
            // Writes null when nothing is mounted.
            DebugMessage.Log(debug, this, "Get Mounted Object Interaction");
            variable.value = mountedObject;
        }
    }
}
