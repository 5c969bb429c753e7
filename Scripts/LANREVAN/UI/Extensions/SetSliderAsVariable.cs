/*
 * Changes the target Slider's minimum or maximum from a FloatVariable or a plain float. Each
 * variable overload unwraps the variable and passes it to the float overload, which logs and
 * assigns.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.UI.Extensions
{
    [RequireComponent(typeof(Slider))]
    public class SetSliderAsVariable : SetTargetAsVariable<Slider>
    {
        [Header("DEPRICATED USE SLIDER EXTENDED INSTEAD")]
        public string toshowheader;

        public void SetSliderMaxValue(FloatVariable target)
        {
            SetSliderMaxValue(target.value);
        }

        public void SetSliderMaxValue(float value)
        {
            DebugMessage.Log(debug, this, "Set Slider max value to " + value.ToString());
            // Unity may clamp the slider's current value to the new range, so lowering the maximum
            // below the current value moves the handle.
            target.maxValue = value;
        }

        public void SetSliderMinValue(FloatVariable target)
        {
            SetSliderMinValue(target.value);
        }

        public void SetSliderMinValue(float value)
        {
            DebugMessage.Log(debug, this, "Set Slider min value to " + value.ToString());
            target.minValue = value;
        }
    }
}
