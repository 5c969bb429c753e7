/*
 * Maps value's position between startRange and endRange to a whole-number percentage and stores it
 * in percentage when SetPercentage is called.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class PercentageInt : MonoBehaviourBase
    {
        [Header("Calculate Int Percentage")]
        [SerializeField] IntReference startRange = default;
        [SerializeField] IntReference endRange = default;
        [SerializeField] IntReference value = default;
        [SerializeField] IntReference percentage = default;

        public void SetPercentage()
        {
            int valueRange = endRange.value - startRange.value;
            int valueValue = value.value - startRange.value;
            // 100f makes the division float, so a range of 30 gives 3.33 per unit rather than 3;
            // start 10, end 30, value 15 gives 100 / 20 * 5 = 25. Results are not clamped: value
            // 40 gives 150.
            percentage.value = Mathf.RoundToInt(100f / valueRange * valueValue);

            DebugMessage.Log(debug, this, "Set percentage to " + percentage.value);
        }
    }
}
