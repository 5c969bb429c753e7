/*
 * Copies an int variable into a float variable when Convert is called.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class ConvertIntToFloat : MonoBehaviourBase
    {
        [Header("DEPRICATED USE FLOATVARIABLE INSTEAD")]
        public string toshowheader;
        [Header("Convert Int to Float")]
        [SerializeField] IntReference startValue = default;
        [SerializeField] FloatReference endValue = default;

        public void Convert()
        {
            DebugMessage.Log(debug, this, "Convert " + startValue.value);

            // The implicit int-to-float conversion is exact only up to 16777216; 16777217 becomes
            // 16777216.
            endValue.value = startValue.value;
        }
    }
}
