/*
 * Multiplies two IntReference inputs and stores the product in endValue when Multiply is called.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class MultiplyInt : MonoBehaviourBase
    {
        [Header("DEPRICATED USE INTVARIABLE INSTEAD")]
        [Header("Multiply Int")]
        [SerializeField] IntReference startValue = default;
        [SerializeField] IntReference endValue = default;
        [SerializeField] IntReference multiplyValue = default;

        /// <summary>
        /// For example, 6 times -7 gives -42, and the inputs are read fresh on each call.
        /// </summary>
        public void Multiply()
        {
            DebugMessage.Log(debug, this, "Multiply");

            // Overflow wraps in an unchecked context, so 65,536 * 65,536 gives 0.
            endValue.value = startValue.value * multiplyValue.value;
        }
    }
}
