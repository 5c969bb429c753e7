/*
 * Copies an upper-cased form of one StringReference into another when ToUpper is called.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class StringToUpper : MonoBehaviourBase
    {
        [Header("DEPRICATED USE STRINGVARIABLE INSTEAD")]
        public string toshowheader;
        [Header("String To Upper")]
        [HeaderInfo("DEPRICATED Use to upper on StringVariable")]
        [SerializeField][ReadOnly] StringReference convertValue = default;
        [SerializeField][ReadOnly] StringReference convertedValue = default;

        /// <summary>
        /// Unlike the other utilities here, this method writes no debug log. For example, "abc"
        /// gives "ABC".
        /// </summary>
        public void ToUpper()
        {
            // Culture-sensitive. A null source throws and leaves convertedValue unchanged.
            convertedValue.value = convertValue.value.ToUpper();
        }
    }
}
