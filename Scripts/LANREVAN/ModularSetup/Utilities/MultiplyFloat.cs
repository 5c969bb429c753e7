/*
 * Multiplies two FloatReference inputs into endValue each time Multiply runs, reading the inputs
 * at call time.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class MultiplyFloat : MonoBehaviourBase
    {
        [Header("Multiply Float")]
        [HeaderInfo("DEPRICATED use float variable instead")]
        [SerializeField] FloatReference startValue = default;
        [SerializeField] FloatReference multiplyValue = default;
        [SerializeField] FloatReference endValue = default;

        /// <summary>
        /// For example, 2.5 times 4 gives 10, and a NaN input makes the result NaN.
        /// </summary>
        public void Multiply()
        {
            DebugMessage.Log(debug, this, "Multiply");

            // Large products overflow to infinity rather than throwing.
            endValue.value = startValue.value * multiplyValue.value;
        }
    }
}
