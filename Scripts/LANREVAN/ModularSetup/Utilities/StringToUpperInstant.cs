/*
 * Upper-cases a StringVariable's value in place when ToUpper is called, with no separate output
 * variable.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class StringToUpperInstant : MonoBehaviourBase
    {
        [Header("DEPRICATED USE STRINGVARIABLE INSTEAD")]
        public string toshowheader;
        public void ToUpper(StringVariable value)
        {
            // Any exception, whether the variable or its string is null, is caught here and
            // reported as an unassigned value instead of propagating.
            try
            {
                DebugMessage.Log(debug, this, "ToUpper");

                value.value = value.value.ToUpper();
            }
            catch
            {
                DebugMessage.LogError(true, this, "Value not assigned");
            }
        }
    }
}
