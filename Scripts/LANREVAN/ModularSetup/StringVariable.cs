/*
 * Keeps a string in a shared variable asset and edits it in place: appending or prepending text,
 * upper-casing, and overwriting it with the text of a float or int variable. Each overload that
 * takes a StringVariable reads that variable's current value and forwards it to the string
 * overload, so logging and the edit live in one method. Every edit builds a new string from the
 * old one and assigns it back to value.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/String", order = -100)]
    public class StringVariable : Variable<string, StringVariable>
    {
        public void Add(StringVariable target)
        {
            Add(target.value);
        }
        public void Add(string target)
        {
            DebugMessage.Log(debug, this, "Add " + target);

            // String concatenation treats a null operand as empty, so a null value plus "abc"
            // gives "abc" rather than throwing.
            value = value + target;
        }
        public void AddWithSpace(StringVariable target)
        {
            AddWithSpace(target.value);
        }
        public void AddWithSpace(string target)
        {
            DebugMessage.Log(debug, this, "Add With Space " + target);

            value = value + " " + target;
        }
        public void AddWithSpaceLowerCased(StringVariable target)
        {
            AddWithSpaceLowerCased(target.value);
        }
        public void AddWithSpaceLowerCased(string target)
        {
            DebugMessage.Log(debug, this, "Add With Space and lower cased " + target);

            // Only the appended part is lower-cased, and a null target throws here, unlike the
            // plain concatenating overloads.
            value = value + " " + target.ToLower();
        }
        public void AddAtFront(StringVariable target)
        {
            AddAtFront(target.value);
        }
        public void AddAtFront(string target)
        {
            DebugMessage.Log(debug, this, "Add At Front " + target);

            value = target + value;
        }
        public void AddAtFrontWithSpace(StringVariable target)
        {
            AddAtFrontWithSpace(target.value);
        }
        public void AddAtFrontWithSpace(string target)
        {
            DebugMessage.Log(debug, this, "Add At Front With Space " + target);

            value = target + " " + value;
        }
        public void ToUpper()
        {
            DebugMessage.Log(debug, this, "To Upper");

            // Throws if value is null, because ToUpper is called on it directly.
            value = value.ToUpper();
        }
        public void SetValue(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Set value as float");

            // Float ToString follows the current culture, so 1.5 may become "1,5" on some systems.
            value = target.value.ToString();
        }
        public void SetValueWithoutDecimal(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Set value as float, with no decimal");

            // The float is widened to double and Math.Round sends halves to even, so 2.5 gives "2"
            // and 3.5 gives "4"; the "0" format drops any decimal point.
            value = System.Math.Round(target.value, 0).ToString("0");
        }
        public void SetValueWithOneDecimal(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Set value as float, with one decimal");

            // Rounding does not pad: 3.14159 gives "3.1" but 2.0 gives "2".
            value = System.Math.Round(target.value, 1).ToString();
        }
        public void SetValue(IntVariable target)
        {
            DebugMessage.Log(debug, this, "Set value as int");

            value = target.value.ToString();
        }
    }
}
