/*
 * Divides one FloatReference by another and stores the quotient in endValue when Devide is called.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class DivideFloat : MonoBehaviourBase
    {
        [Header("DEPRICATED USE FLOATVARIABLE INSTEAD")]
        [Header("Divide Float")]
        [SerializeField] FloatReference startValue = default;
        [SerializeField] FloatReference divisionValue = default;
        [SerializeField] FloatReference endValue = default;

        /// <summary>
        /// The order is startValue over divisionValue, so 10 and 4 give 2.5.
        /// </summary>
        public void Devide()
        {
            DebugMessage.Log(debug, this, "Devide");

            // A zero divisor yields infinity, or NaN for 0 / 0, rather than throwing.
            endValue.value = startValue.value / divisionValue.value;
        }
    }
}
