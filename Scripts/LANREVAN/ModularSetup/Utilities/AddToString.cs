/*
 * Joins startValue followed by addValue, optionally separated by one space, and writes the result
 * into combinedValue when Add is called.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class AddToString : MonoBehaviourBase
    {
        [Header("DEPRICATED USE STRINGVARIABLE INSTEAD")]
        [Header("Add to string")]
        [SerializeField] StringReference startValue = default;
        [SerializeField] StringReference addValue = default;
        [SerializeField] StringReference combinedValue = default;
        [Space]
        [Tooltip("Add an space between the start value and the add value?")]
        [SerializeField] BoolReference useSpace = default;

        public void Add()
        {
            DebugMessage.Log(debug, this, "Add");

            // Start "Hello" and add "World" give "Hello World" with useSpace true and "HelloWorld"
            // otherwise; a null part contributes nothing.
            string targetString = useSpace.value == true ? startValue.value + " " + addValue.value : startValue.value + addValue.value;

            DebugMessage.Log(debug, this, "Set combined value to " + targetString);

            combinedValue.value = targetString;
        }
    }
}
