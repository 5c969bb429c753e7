/*
 * Converts the float in startValue to an int stored in endValue when Convert is called.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class ConvertFloatToInt : MonoBehaviourBase
    {
        [Header("DEPRICATED USE INTVARIABLE INSTEAD")]
        public string toshowheader;
        [Header("Convert Float to Int")]
        [SerializeField] FloatReference startValue = default;
        [SerializeField] IntReference endValue = default;

        public void Convert()
        {
            DebugMessage.Log(debug, this, "Convert " + startValue.value);

            // Convert.ToInt32 rounds to nearest with halves to even, so 2.5 gives 2 and 3.5 gives
            // 4; NaN or an out-of-range float throws OverflowException.
            endValue.value = System.Convert.ToInt32(startValue.value);
        }
    }
}
