/*
 * Integer variable with conversion from a float variable and in-place add, divide and multiply
 * helpers.
 */
using System;
using UnityEngine;


namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Int", order = -100)]

    public class IntVariable : Variable<int, IntVariable>
    {
        public void SetValue(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Set value to float " + target);
            // Convert.ToInt32 rounds to nearest with ties to even: 2.5 gives 2, 3.5 gives 4; NaN
            // or out-of-range values throw OverflowException.
            value = Convert.ToInt32(target.value);
        }

        public void Add(IntVariable target)
        {
            Add(target.value);
        }

		public void Add(int targetValue)
		{
            DebugMessage.Log(debug, this, "Add " + value);
            value += targetValue;
        }

		public void Divide(IntVariable target)
		{
            Divide(target.value);
		}

		public void Divide(int target)
		{
            DebugMessage.Log(debug, this, "Divide value by " + target);
            // Integer division truncates toward zero, 7 / 2 gives 3 and -7 / 2 gives -3; a zero
            // divisor throws DivideByZeroException.
            value /= target;
        }

		public void Multiply(IntVariable target)
		{
            Multiply(target.value);
        }

		public void Multiply(int target)
		{
            DebugMessage.Log(debug, this, "Multiply");
            value *= target;
        }
    }
}
