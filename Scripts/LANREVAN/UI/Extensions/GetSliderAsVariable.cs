/*
 * Copies the target Slider's current value into a FloatVariable through SetValue.
 * SliderExtended.GetSliderValue does the same and is named in the header.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.UI.Extensions
{
    [RequireComponent(typeof(Slider))]
    public class GetSliderAsVariable : GetComponentAsVariable<Slider>
    {
        [Header("DEPRICATED USE SLIDER EXTENDED INSTEAD")]
        public string toshowheader;

        public void GetSliderValue(FloatVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set target variable value to " + target.value.ToString());
            targetVariable.SetValue(target.value);
        }
    }
}
