/*
 * Rounds a float to decimalAmount places and writes its text into convertedValue when Convert is
 * called.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class ConvertFloatToString : MonoBehaviourBase
    {
        [Header("DEPRICATED USE STRINGVARIABLE INSTEAD")]
        public string toshowheader;
        [Header("Convert float to string")]
        [SerializeField] FloatReference convertValue = default;
        [SerializeField] StringReference convertedValue = default;
        [Space]
        [SerializeField] IntReference decimalAmount = default;

        public void Convert()
        {
            DebugMessage.Log(debug, this, "Convert");

            // The float is widened to double before rounding; 3.14159 with 2 places gives "3.14",
            // and a place count outside 0–15 throws ArgumentOutOfRangeException.
            convertedValue.value = System.Math.Round(convertValue.value, decimalAmount.value).ToString();
        }
    }
}
