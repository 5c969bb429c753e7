/*
 * Adds two IntReference inputs and writes the sum into endValue each time Add is called, so
 * endValue changes only on that call.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class AddInt : MonoBehaviourBase
    {
        [Header("DEPRICATED USE INTVARIABLE INSTEAD")]
        public string toshowheader;
        [Header("Calculate Int Percentage")]
        [SerializeField] IntReference startValue = default;
        [SerializeField] IntReference addValue = default;
        [SerializeField] IntReference endValue = default;

        /// <summary>
        /// Both inputs are read at call time, so later edits to them leave endValue stale until Add
        /// runs again.
        /// </summary>
        public void Add()
        {
            DebugMessage.Log(debug, this, "Add int " + startValue.value + ", to " + addValue.value);

            // Overflow wraps silently in an unchecked context, so int.MaxValue plus 1 gives
            // int.MinValue.
            endValue.value = startValue.value + addValue.value;
        }
    }
}
