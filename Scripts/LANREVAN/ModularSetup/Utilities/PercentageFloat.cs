/*
 * Maps a FloatReference value onto a 0 to 100 scale between startRange and endRange, writing the
 * result into percentage when SetPercentage runs.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class PercentageFloat : MonoBehaviourBase
    {
        [Header("Calculate Float Percentage")]
        [SerializeField] FloatReference startRange = default;
        [SerializeField] FloatReference endRange = default;
        [SerializeField] FloatReference value = default;
        [SerializeField] FloatReference percentage = default;

        public void SetPercentage()
        {
            DebugMessage.Log(debug, this, "Set percentage");

            // Equal start and end make valueRange zero, so the result becomes infinity, negative
            // infinity, or NaN when value equals start.
            float valueRange = endRange.value - startRange.value;
            float valueValue = value.value - startRange.value;
            // Example: start 10, end 20 and value 15 give 100 / 10 * 5 = 50. Values outside the
            // range give results below 0 or above 100.
            percentage.value = 100f / valueRange * valueValue;
        }
    }
}
