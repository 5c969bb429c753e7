/*
 * Builds a string with addValue placed in front of startValue, optionally separated by one space,
 * and writes it into combinedValue when Add is called.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class AddPrefixToString : MonoBehaviourBase
    {
        [Header("DEPRICATED USE STRINGVARIABLE INSTEAD")]
        public string toshowheader;
        [Header("DEPRICATED use AddToString instead")]
        [Header("Add Prefix to string")]
        [SerializeField] StringReference startValue = default;
        [SerializeField] StringReference addValue = default;
        [SerializeField] StringReference combinedValue = default;
        [Space]
        [Tooltip("Add an space between the start value and the add value?")]
        [SerializeField] BoolReference useSpace = default;

        public void Add()
        {
            DebugMessage.Log(debug, this, "Add");

            // Order is add first: start "World" and add "Hello" give "Hello World" with useSpace
            // true, and "HelloWorld" otherwise.
            string targetString = useSpace.value == true ? addValue.value + " " + startValue.value : addValue.value + startValue.value;

            DebugMessage.Log(debug, this, "Set combined value to " + targetString);

            combinedValue.value = targetString;
        }
    }
}
