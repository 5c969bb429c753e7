using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Interaction component for objects able to be mounted on mount objects, requires a transform and a list of mounttypes
    ///
    /// NOTE the transforms you use have to point to the objects transform you designate as the socket, as this will be used to align this object to the one to mount
    /// </summary>
    public class MountableObjectInteraction : ObjectInteraction
    {
        #region Header

        [Header("Mountable Object Interaction", order = 1)]
        [HeaderInfo("Used to mark object as a mountable object to attatch it to a mount object, that shares a type with it", order = 2)]
        #endregion
        #region References
        
        [Space(order = 3)]
        [SubHeader("Refrences GET", order = 4)]
        [Tooltip("A list of mount types this object can be mounted on")]
        [SerializeField] protected List<MountType> mountTypes = new List<MountType>();//A list of mounttypes of the mount object this object can mount on
        [Tooltip("The transform for mounting the object onto the mount mountsocket")]
        [SerializeField] protected TransformReference mountSocket;
        [Tooltip("The currently used mount interaction")]
        [SerializeField] protected InteractionReference targetMountInteraction;

        [Space(order = 1)]
        [SubHeader("Refrences SET", order = 2)]
        [Tooltip("Is this object currently mounted")]
        [SerializeField] protected BoolReference isMounted;                  //A bool to check if this component is mounted on a mount object
        [Tooltip("The mount this object is currently mounted on")]
        [SerializeField] protected MountObjectInteraction mountedOnObject;
        
        #endregion

        /// <summary>
        /// Returns the same list instance, so changes made by callers alter which mounts this
        /// object accepts.
        /// </summary>
        public List<MountType> MountTypes                   //MountTypes
        {
            get
            {
                DebugMessage.Log(debug, this, "Get mountTypes");
                return mountTypes;
            }
        }

        public TransformReference MountSocket               //MountSocket
        {
            get
            {
                DebugMessage.Log(debug, this, "Get mountSocket");
                return mountSocket;
            }
        }

        public BoolReference IsMounted                      //IsMounted
        {
            get
            {
                DebugMessage.Log(debug, this, "Get isMounted");
                return isMounted;
            }
        }

        /// <summary>
        /// Write-only. The value is read back through GetMountedOnObjectInteraction.
        /// </summary>
        public MountObjectInteraction MountedOnObject       //mountedOnObject
        {
            set
            {
                DebugMessage.Log(debug, this, "Set mountedOnObject to " + value);
                mountedOnObject = value;
            }
        }

        /// <summary>
        /// Method used in the mount interaction to unmount this object from the previous mount
        /// </summary>
        public void CheckUnMount()
        {
            // Only logs when not mounted, so mounting code can call this unconditionally
            // beforehand.
            DebugMessage.Log(debug, this, "Check Unmount");
            if (isMounted.value)
            {
                UnMount();
            }
            else
            {
                DebugMessage.Log(debug, this, "Obejct is not mounted");
            }
        }

        private void UnMount()
        {
            // Requires mountedOnObject to be set while isMounted is true. The mount is freed first
            // and raises its own neutral event, then this side is cleared, its state set and its
            // event raised.
            DebugMessage.Log(debug, this, "Unmount");
            mountedOnObject.UnMountObject();            //Unmount object that this was mounted on
            mountedOnObject = null;                     //And set variables to properly unmounted state
            isMounted.value = false;

            // targetMountInteraction must hold a MountInteraction. Otherwise the null access is
            // caught, an error is logged, and currentState is unchanged.
            try
            {
                currentState = (targetMountInteraction.value as MountInteraction).NeutralState.value;   //Set state via interaction
            }
            catch
            {
                DebugMessage.LogError(true, this, "Cant set the state, targetMountInteraction is not of the MountInteraction type");
            }
            RaiseOnNeutralState();
        }

        /// <summary>
        /// Set this object as the mounted object in the given objectinteractionvariable when its mounted
        /// </summary>
        /// <param name="target">the variable to set the object to</param>
        public void GetMountedOnObjectInteraction(ObjectInteractionVariable target)
        {
            // When not mounted, target is left unchanged and a warning is logged.
            if (isMounted.value)
            {
                DebugMessage.Log(debug, this, "Get mounted on object interaction");
                target.value = mountedOnObject;
            }
            else
            {
                DebugMessage.LogWarning(true, this ,"Cant get mounted on object, object is not mounted");
            }
        }
    }
}
