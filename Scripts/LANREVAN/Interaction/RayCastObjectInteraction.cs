/*
 * Base for object interactions targeted by ray casts, holding the colliders that identify the
 * target and a maximum interaction distance. IsInRange compares a supplied distance with that
 * maximum and raises onObjectOutOfRange whenever it returns false.
 */
using LANREVAN.ModularSetup;
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// The base class for object interactions targeted by ray casts
    /// Makes use of variables
    /// </summary>
    [System.Serializable]
    public class RayCastObjectInteraction : ObjectInteraction
    {
        [Header("Ray Cast Object Interaction")]
        [HeaderInfo("If the used collider is not on this gameobject, add 'Interaction Object Parent' to the collider's gameobject")]
        [Tooltip("The collider used for targeting this interaction")]
        [SerializeField] protected List<Collider> targetColliders = new List<Collider>();

        /// <summary>
        /// The list itself is returned, so a caller that changes it changes this interaction's
        /// targets.
        /// </summary>
        public List<Collider> TargetColliders
        {
            get
            {
                DebugMessage.Log(debug, this, "Get targetColliders");

                return targetColliders;
            }
        }

        [Space(order = 0)]
        [Tooltip("The max distance to the object to perform the interaction")]
        [SerializeField] protected FloatReference maxInteractionDistance;

        public FloatReference MaxInteractionDistance
        {
            get
            {
                DebugMessage.Log(debug, this, "Get maxInteractionDistance");

                return maxInteractionDistance;
            }
        }

        [Space(order = 0)]
        [SubHeader("State Change Events", order = 1)]
        [HeaderInfo("The event invoked when this interaction object is out of range for the interaction, DIRECTLY upon user input")]
        [SerializeField] protected UnityEvent onObjectOutOfRange;

        /// <summary>
        /// Return if the current distance is smaller or equal to the maxInteractionDistance
        /// </summary>
        /// <param name="rangeToObjectVariable"></param>
        /// <returns></returns>
        public bool IsInRange(FloatVariable rangeToObjectVariable)
        {
            // Unwraps the variable's value and defers to the float overload.
            return IsInRange(rangeToObjectVariable.value);
        }

        /// <summary>
        /// Return if the current distance is smaller or equal to the maxInteractionDistance
        /// </summary>
        /// <param name="rangeToObject"></param>
        /// <returns></returns>
        public bool IsInRange(float rangeToObject)
        {
            DebugMessage.Log(debug, this, "Check IsInRange");

            //Check if max distance is set
            if (maxInteractionDistance.value == 0)
            {
                DebugMessage.LogError(true, this, "max interaction distance cant be 0, returning false");
            }
            else
            {
                try
                {
                    DebugMessage.Log(debug, this, "Object is in range = " + (rangeToObject <= maxInteractionDistance.value));
                    // The bound is inclusive: with a maximum of 3, a distance of 3 is in range and
                    // 3.01 is not.
                    if (rangeToObject <= maxInteractionDistance.value)
                    {
                        return true;
                    }
                    else
                    {
                        onObjectOutOfRange.OnInvoke(this);
                        return false;
                    }
                }
                catch
                {
                    DebugMessage.LogError(true, this, "max interaction distance is not set, returning false");
                }
            }

            // Reached after the zero-maximum error or a caught exception. Both count as out of
            // range, so the event fires here too.
            onObjectOutOfRange.OnInvoke(this);
            return false;
        }
    }
}
