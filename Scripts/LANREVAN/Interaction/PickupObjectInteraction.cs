/*
 * Raycast component for an object that can be picked up. It holds a hold socket and separate
 * pickup and putdown distances. SetPickupRange and SetPutdownRange copy one of the two distance
 * references into the inherited maxInteractionDistance, so the distance used for the raycast
 * depends on which one was called last.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    public class PickupObjectInteraction : RayCastObjectInteraction
    {
        [Header("Pickup Object Interaction Settings")]
        [SerializeField]
        protected Transform holdSocket;
        [SerializeField]
        protected FloatReference maxPickupInteractionDistance;
        [SerializeField]
        protected FloatReference maxPutdownInteractionDistance;

        public Transform HoldSocket { get { DebugMessage.Log(debug, this, "Get holdSocket"); return holdSocket; } }
        /// <summary>
        /// Overload that lets a transform variable asset set the socket, using the transform it
        /// currently holds.
        /// </summary>
        public void SetHoldSocket(TransformVariable target) => SetHoldSocket(target.value);

        public void SetHoldSocket(Transform target)
        {
            DebugMessage.Log(debug, this, "Set holdsocket to " + target.ToString());
            holdSocket = target;
        }

        internal void SetPickupRange()
        {
            DebugMessage.Log(debug, this, "Set max interact distance to pickup");
            // useConstant is copied first so the reference reads from the same kind of source as
            // the chosen range. Only the active field is copied. For example, a pickup range with
            // a constant of 2 sets maxInteractionDistance to the constant 2 and leaves its
            // variable as it was.
            maxInteractionDistance.useConstant = maxPickupInteractionDistance.useConstant;
            if (maxPickupInteractionDistance.useConstant)
            {
                maxInteractionDistance.constantValue = maxPickupInteractionDistance.constantValue;
                return;
            }
            maxInteractionDistance.variable = maxPickupInteractionDistance.variable;
        }
        internal void SetPutdownRange()
        {
            DebugMessage.Log(debug, this, "Set max interact distance to putdown");
            // Same as SetPickupRange, but copies from the putdown distance instead.
            maxInteractionDistance.useConstant = maxPutdownInteractionDistance.useConstant;
            if (maxPutdownInteractionDistance.useConstant)
            {
                maxInteractionDistance.constantValue = maxPutdownInteractionDistance.constantValue;
                return;
            }
            maxInteractionDistance.variable = maxPutdownInteractionDistance.variable;
        }
    }
}
