/*
 * Lets events read the slider's value into a FloatVariable, set it from one, or change the
 * slider's range. The FloatVariable overloads of the min and max setters unwrap the variable and
 * pass it to the float overloads, which log and assign.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.ModularSetup.UI
{
    public class SliderExtended : Slider
    {
        [Header("Slider Extended")]
        [SerializeField] private bool debug;

        public void GetSliderValue(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Set target variable value to " + value.ToString());
            // Here value is the slider's own current value, so the variable receives the number
            // the handle shows.
            target.value = value;
        }

        public void SetSliderValue(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Set slider value to " + target.value.ToString());
            // Slider clamps the assigned number to its current range. With min 0 and max 10, a
            // variable holding 12 leaves the slider at 10, so set the range before the value.
            value = target.value;
        }

        public void SetSliderMaxValue(FloatVariable target)
        {
            SetSliderMaxValue(target.value);
        }

        public void SetSliderMaxValue(float value)
        {
            DebugMessage.Log(debug, this, "Set Slider max value to " + value.ToString());
            maxValue = value;
        }

        public void SetSliderMinValue(FloatVariable target)
        {
            SetSliderMinValue(target.value);
        }

        public void SetSliderMinValue(float value)
        {
            DebugMessage.Log(debug, this, "Set Slider min value to " + value.ToString());
            minValue = value;
        }
    }
}
