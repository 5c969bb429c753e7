/*
 * Combines two FloatReference inputs into endValue by addition or subtraction, depending on which
 * method is called, and both methods overwrite the same endValue, so the last call wins.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class AddSubtractFloat : MonoBehaviourBase
    {
        [Header("DEPRICATED USE FLOATVARIABLE INSTEAD")]
        [Header("Calculate Int Percentage")]
        [HeaderInfo("DEPRICATED Use float variable instead")]
        [SerializeField] FloatReference startValue = default;
        [SerializeField] FloatReference calculationValue = default;
        [SerializeField] FloatReference endValue = default;

        /// <summary>
        /// Float addition can lose precision, so 16,777,216 plus 1 stays 16,777,216.
        /// </summary>
        public void Add()
        {
            DebugMessage.Log(debug, this, "Add float");

            endValue.value = startValue.value + calculationValue.value;
        }
        public void Subtract()
        {
            DebugMessage.Log(debug, this, "Subtract float");

            // Order matters: startValue minus calculationValue, so start 5 and calculation 2 give
            // 3, never -3.
            endValue.value = startValue.value - calculationValue.value;
        }
    }
}
