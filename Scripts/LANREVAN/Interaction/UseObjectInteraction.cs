using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// The base class for use objects
    /// Makes use of variables
    /// </summary>
    public class UseObjectInteraction : ObjectInteraction
    {
        [Header("Use Object Interaction")]
        [SerializeField] protected Transform holdSocket;
        [SerializeField] protected Transform useSocket;

        public Transform HoldSocket
        {
            get
            {
                DebugMessage.Log(debug, this, "Get holdSocket");

                return holdSocket;
            }
        }
        public Transform UseSocket
        {
            get
            {
                DebugMessage.Log(debug, this, "Get useSocket");

                return useSocket;
            }
        }

        /// <summary>
        /// Sets the hold socket
        /// </summary>
        /// <param name="target"></param>
        public void SetHoldSocket(TransformVariable target)
        {
            // Copies the variable's current Transform. Later changes to the variable are not
            // followed.
            SetHoldSocket(target.value);
        }

        /// <summary>
        /// Sets the hold socket
        /// </summary>
        /// <param name="target"></param>
        public void SetHoldSocket(Transform target)
        {
            // target must not be null, because ToString is called on it before it is assigned.
            DebugMessage.Log(debug, this, "Set holdsocket to " + target.ToString());

            holdSocket = target;
        }

        /// <summary>
        /// Sets the use socket
        /// </summary>
        /// <param name="target"></param>
        public void SetUseSocket(TransformVariable target)
        {
            // Copies the variable's current Transform. Later changes to the variable are not
            // followed.
            SetUseSocket(target.value);
        }

        /// <summary>
        /// Sets the use socket
        /// </summary>
        /// <param name="target"></param>
        public void SetUseSocket(Transform target)
        {
            // target must not be null here either, since it is logged before assignment.
            DebugMessage.Log(debug, this, "Set usesocket to " + target.ToString());

            useSocket = target;
        }
    }
}
