/*
 * Writes a lower-cased copy of convertValue into convertedValue when ToLower is called, leaving
 * the source unchanged.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class StringToLower : MonoBehaviourBase
    {
        [Header("DEPRICATED USE STRINGVARIABLE INSTEAD")]
        [SerializeField] StringReference convertValue = default;
        [SerializeField] StringReference convertedValue = default;

        public void ToLower()
        {
            DebugMessage.Log(debug, this, "ToLower");

            // ToLower follows the current culture, and a null source string throws.
            convertedValue.value = convertValue.value.ToLower();
        }
    }
}
