/*
 * Mountable component for an object that can be used on another object, giving it a hold socket
 * and an interaction duration.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    public class ObjectUsableOnObjectObjectInteraction : MountableObjectInteraction
    {
        [Header("Object Usable On Object Object Interaction", order = 0)]
        [HeaderInfo("When object is switched to other state, it waits for the interactionduration delay and automatically switches back to the neutral state", order = 1)]
        [Space(order = 2)]
        [SubHeader("Refrences GET", order = 3)]
        [SerializeField]
        protected TransformReference holdSocket;
        [SerializeField]
        protected FloatReference interactionDuration;

        public TransformReference HoldSocket { get { DebugMessage.Log(debug, this, "Get holdSocket"); return holdSocket; } }
        public FloatReference InteractionDuration { get { DebugMessage.Log(debug, this, "Get interactionDuration"); return interactionDuration; } }
    }
}
