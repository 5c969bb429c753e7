/*
 * Float variable with arithmetic helpers that take a literal or another FloatVariable and update
 * value in place.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Float", order = -100)]
    public class FloatVariable : Variable<float, FloatVariable>
    {
        public void SetValue(IntVariable target)
        {
            DebugMessage.Log(debug, this, "Set Value to int " + target);
            // Implicit int to float conversion; magnitudes above 16777216 may round, for example
            // 16777217 becomes 16777216.
            value = target.value;
        }
        
        public void Absolute()
		{
            DebugMessage.Log(debug, this, "make value absolute");
            // Example: -3.5 becomes 3.5. This and the arithmetic below write through the value
            // property, not SetValue.
            value = Mathf.Abs(value);
        }

        public void Multiply(FloatVariable target)
        {
            Multiply(target.value);
        }

        public void Multiply(float target)
		{
            DebugMessage.Log(debug, this, "Multiply by " + target);
            value *= target;
        }

        public void Divide(FloatVariable target)
        {
            Divide(target.value);
        }

		public void Divide(float target)
		{
            DebugMessage.Log(debug, this, "Divide value by " + target);
            // A zero divisor gives positive or negative infinity, or NaN when value is also zero;
            // nothing is thrown.
            value /= target;
        }

		public void Add(FloatVariable target)
		{
            Add(target.value);
		}

		public void Add(float addValue)
		{
            DebugMessage.Log(debug, this, "Add " + addValue + " to float");
            value += addValue;
		}

		public void Subtract(FloatVariable target)
		{
            Subtract(target.value);
		}

        public void Subtract(float subtractValue)
        {
            DebugMessage.Log(debug, this, "Subtract " + subtractValue + " from float");
            value -= subtractValue;
        }

    }
}
