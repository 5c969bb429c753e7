/*
 * Writes the decimal text of an int variable into a string variable when Convert is called.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class ConvertIntToString : MonoBehaviourBase
    {
        [Header("DEPRICATED USE STRINGVARIABLE INSTEAD")]
        public string toshowheader;
        [Header("Convert Int To String")]
        [SerializeField] IntReference convertValue = default;
        [SerializeField] StringReference convertedValue = default;

        public void Convert()
        {
            DebugMessage.Log(debug, this, "Convert int: " + convertValue.value + " to string: " + convertValue.value);

            // -42 becomes "-42"; the text is fixed at this call and does not follow later changes
            // to convertValue.
            convertedValue.value = convertValue.value.ToString();
        }
    }
}
